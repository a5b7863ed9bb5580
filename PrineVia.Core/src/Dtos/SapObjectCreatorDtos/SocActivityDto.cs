/*
 * Bundles a business partner and an activity as untyped JSON objects.
 */
using Newtonsoft.Json.Linq;

namespace PrineVia.Core.Dtos.SapObjectCreatorDtos;

public class SocActivityDto
{
    public JObject BusinessPartner { get; set; }

    public JObject Activity { get; set; }
}
