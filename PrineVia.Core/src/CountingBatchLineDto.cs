/*
 * A batch of a counting line: its number, its quantity and its expiration date as preformatted
 * text.
 */
namespace PrineVia.Core;
public class CountingBatchLineDto
{
    public string BatchNumber { get; set; }
    public double Quantity { get; set; }
    public string ExpirationDateFormated { get; set; }
}
