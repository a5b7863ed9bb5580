/*
 * Request for deleting the quantity on one sales order line position. Create requires the
 * position, so the -1 default remains only for objects built without the factory.
 */
namespace PrineVia.Core;

public class SalesOrderDeleteQuantityCommand : CommandBase
{
    public const string Route = "api/SalesOrder/DeleteQuantity";
    public override string ApiRoute => Route;

    public int DocEntry { get; set; }
    public int PosNumber { get; set; } = -1;

    public static SalesOrderDeleteQuantityCommand Create(int docEntry, int posNumber) =>
        new() { DocEntry = docEntry, PosNumber = posNumber };
}
