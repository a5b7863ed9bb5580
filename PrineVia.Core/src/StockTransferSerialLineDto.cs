/*
 * One serial number on a transfer line, with creation date text.
 */
namespace PrineVia.Core;
public class StockTransferSerialLineDto
{
    public string SerialNumber { get; set; }
    public int LineNum { get; set; }
    public string CreateDateFormated { get; set; }
}
