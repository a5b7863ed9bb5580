/*
 * A batch on a goods receipt line: number, line, quantity and preformatted expiration date.
 */
namespace PrineVia.Core;
public class GoodsReceiptBatchLineDto
{
    public string BatchNumber { get; set; }
    public int LineNum { get; set; }
    public double Quantity { get; set; }
    public string ExpirationDateFormated { get; set; }
}
