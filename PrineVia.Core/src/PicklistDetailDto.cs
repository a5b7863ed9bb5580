/*
 * Extends PicklistDto with delivery, transport, comment and owner details plus a default package
 * type, so it also carries every base header field.
 */
namespace PrineVia.Core;

public class PicklistDetailDto : PicklistDto
{
    public string PartialDeliveryAllowed { get; set; }
    public string Address { get; set; }
    public string TransportCode { get; set; }
    public string TransportName { get; set; }
    public string Comments { get; set; }
    public string OwnerName { get; set; }
    public int DefaultPackageType { get; set; }
    public string AdditionalComment { get; set; }
}
