/*
 * One available-to-promise entry: type, due date, partner and quantity.
 */
namespace PrineVia.Core;

public class ItemAtrDto
{
    public AvailableToPromiseTypeEnum AvailableToPromiseType { get; set; }
    public DateTime DocDueDate { get; set; }
    public string CardCode { get; set; }
    public string CardName { get; set; }
    public double Quantity { get; set; }
}
