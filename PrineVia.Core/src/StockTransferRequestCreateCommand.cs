/*
 * Request for creating a stock transfer request. It has the same fields and factory as
 * StockTransferCreateCommand and differs only in its route.
 */
namespace PrineVia.Core;

public class StockTransferRequestCreateCommand : CommandBase
{
    public const string Route = "api/StockTransaction/TransferRequestCreate";
    public override string ApiRoute => Route;

    public string FromWarehouse { get; set; }
    public string ToWarehouse { get; set; }
    public List<OrderItemsLine> Items { get; set; }

    public static StockTransferRequestCreateCommand Create(string fromWarehouse, string toWarehouse, List<OrderItemsLine> items) =>
        new()
        {
            FromWarehouse = fromWarehouse,
            ToWarehouse = toWarehouse,
            Items = items
        };
}
