/*
 * Request for adding an item line with a quantity to the production order identified by DocEntry.
 * The factory fills all three fields in one call.
 */
using PrineVia.Core;

namespace PrineVia.Core;

public class ProductionOrderLineAddCommand : CommandBase
{
    public const string Route = "api/ProductionOrder/OrderLineAdd";
    public override string ApiRoute => Route;

    public int DocEntry { get; set; }
    public string ItemCode { get; set; }
    public double Quantity { get; set; }

    public static ProductionOrderLineAddCommand Create(int docEntry, string itemCode, double quantity) =>
        new() { DocEntry = docEntry, ItemCode = itemCode, Quantity = quantity };
}
