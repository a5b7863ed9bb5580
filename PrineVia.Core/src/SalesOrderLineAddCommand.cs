/*
 * Request for adding an item line with a quantity to the existing sales order identified by
 * DocEntry. The factory sets all three fields.
 */
using PrineVia.Core;

namespace PrineVia.Core;

public class SalesOrderLineAddCommand : CommandBase
{
    public const string Route = "api/SalesOrder/OrderLineAdd";
    public override string ApiRoute => Route;

    public int DocEntry { get; set; }
    public string ItemCode { get; set; }
    public double Quantity { get; set; }

    public static SalesOrderLineAddCommand Create(int docEntry, string itemCode, double quantity) =>
        new() { DocEntry = docEntry, ItemCode = itemCode, Quantity = quantity };
}
