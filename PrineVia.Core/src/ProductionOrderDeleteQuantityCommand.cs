/*
 * Request for the production-order DeleteQuantity route, naming a document entry and a line
 * position.
 */
namespace PrineVia.Core;

public class ProductionOrderDeleteQuantityCommand : CommandBase
{
    public const string Route = "api/ProductionOrder/DeleteQuantity";
    public override string ApiRoute => Route;

    public int DocEntry { get; set; }
    /// <summary>
    /// Defaults to -1 only when the object is built without the factory; Create always overwrites
    /// it with the caller's value.
    /// </summary>
    public int PosNumber { get; set; } = -1;

    public static ProductionOrderDeleteQuantityCommand Create(int docEntry, int posNumber) =>
        new() { DocEntry = docEntry, PosNumber = posNumber };
}
