/*
 * One transaction of an item, with incoming and outgoing quantity in separate fields.
 */
namespace PrineVia.Core;

public class ItemTransactionDto
{
    public string DocNum { get; set; }
    public DateTime DocDate { get; set; }
    public string DocTypeName { get; set; }
    public TrasactionTypeEnum TransactionType { get; set; }
    public double InQty { get; set; }
    public double OutQty { get; set; }
    public double Price { get; set; }
}
