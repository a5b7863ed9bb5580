/*
 * Request for changing the quantity on one line position of a sales order. The factory sets the
 * document, position and quantity together, so the -1 default for PosNumber remains only when the
 * object is built without the factory.
 */
namespace PrineVia.Core;

public class SalesOrderAdjustQuantityCommand : CommandBase
{
    public const string Route = "api/SalesOrder/AdjustQuantity";
    public override string ApiRoute => Route;

    public int DocEntry { get; set; }
    public int PosNumber { get; set; } = -1;
    public double Quantity { get; set; }

    public static SalesOrderAdjustQuantityCommand Create(int docEntry, int posNumber, double quantity) =>
        new() { DocEntry = docEntry, PosNumber = posNumber, Quantity = quantity };
}
