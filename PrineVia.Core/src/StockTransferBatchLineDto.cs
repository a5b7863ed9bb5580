/*
 * One batch on a transfer line: number, line, expiration text and quantity.
 */
namespace PrineVia.Core;
public class StockTransferBatchLineDto
{
    public string BatchNumber { get; set; }
    public int LineNum { get; set; }
    public string ExpirationDateFormated { get; set; }
    public double Quantity { get; set; }
}
