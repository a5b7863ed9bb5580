/*
 * Request for posting an output quantity against a production order, optionally for a single line
 * position.
 */
namespace PrineVia.Core;

public class ProductionOrderLineOutputCommand : CommandBase
{
    public const string Route = "api/ProductionOrder/OrderLineOutput";
    public override string ApiRoute => Route;

    public int DocEntry { get; set; }
    public int PosNumber { get; set; } = -1;
    public double Quantity { get; set; }

    /// <summary>
    /// posNumber is optional and defaults to -1, the same value as the property default, so
    /// omitting it gives the same result as leaving it out of an object initializer.
    /// </summary>
    public static ProductionOrderLineOutputCommand Create(
        int docEntry,
        double quantity,
        int posNumber = -1) =>
        new() { DocEntry = docEntry, PosNumber = posNumber, Quantity = quantity };
}
