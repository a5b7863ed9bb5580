/*
 * Request for the production-order Done route, carrying a document entry and a quantity. Unlike
 * the other requests in this set, it derives from QueryBase rather than CommandBase.
 */
namespace PrineVia.Core;

public class ProductionOrderDoneCommand : QueryBase
{
    public const string Route = "api/ProductionOrder/Done";
    public override string ApiRoute => Route;

    public int DocEntry { get; set; }
    public double Quantity { get; set; }

    public static ProductionOrderDoneCommand Create(int docEntry, double quantity) =>
        new() { DocEntry = docEntry, Quantity = quantity };
}
