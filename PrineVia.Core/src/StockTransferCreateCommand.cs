/*
 * Request for creating a stock transfer between two warehouses from a list of OrderItemsLine
 * entries. Items has no default and is null unless set.
 */
namespace PrineVia.Core;

public class StockTransferCreateCommand : CommandBase
{
    public const string Route = "api/StockTransaction/TransferCreate";
    public override string ApiRoute => Route;

    public string FromWarehouse { get; set; }
    public string ToWarehouse { get; set; }
    public List<OrderItemsLine> Items { get; set; }

    public static StockTransferCreateCommand Create(string fromWarehouse, string toWarehouse, List<OrderItemsLine> items) =>
        new()
        {
            FromWarehouse = fromWarehouse,
            ToWarehouse = toWarehouse,
            Items = items
        };
}
