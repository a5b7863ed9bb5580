/*
 * One batch allocation: batch number, quantity and expiration date as preformatted text.
 */
namespace PrineVia.Core;

public class PicklistBatchLineDto
{
    public string BatchNumber { get; set; }
    public double Quantity { get; set; }
    public string ExpirationDateFormated { get; set; }
}
