/*
 * A serial number of a counting line, with its creation date as preformatted text.
 */
namespace PrineVia.Core;
public class CountingSerialLineDto
{
    public string SerialNumber { get; set; }
    public string CreateDateFormated { get; set; }
}
