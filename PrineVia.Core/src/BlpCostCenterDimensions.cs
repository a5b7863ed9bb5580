/*
 * Cost-center dimension record with an id and two descriptions; Json.NET leaves a description out
 * of the output when it is null or empty.
 */
using Newtonsoft.Json;
using System.ComponentModel;

namespace PrineVia.Core
{
    public class BlpCostCenterDimensions
    {
        public string id { get; set; }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string description { get; set; }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string externalDescription { get; set; }
    }
}
