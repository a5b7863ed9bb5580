/*
 * One serial number with its creation date as preformatted text.
 */
namespace PrineVia.Core;

public class PicklistSerialLineDto
{
    public string SerialNumber { get; set; }
    public string CreateDateFormated { get; set; }
}
