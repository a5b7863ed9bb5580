/*
 * Request for adding one item line to a stock transaction between two warehouses, with a transfer
 * type and a pick mode.
 */
namespace PrineVia.Core;

public class StockTransactionLineAddCommand : CommandBase
{
    public const string Route = "api/StockTransaction/LineAdd";
    public override string ApiRoute => Route;

    public string FromWarehouse { get; set; }
    public string ToWarehouse { get; set; }
    public OrderItemsLine Item { get; set; }
    public StockTransferEnum StockTransferType { get; set; }
    public PickMode PickMode { get; set; }

    /// <summary>
    /// An omitted type and mode default to StockTransferEnum.Request and PickMode.Add, so a
    /// three-argument call sends those two values.
    /// </summary>
    public static StockTransactionLineAddCommand Create(
        string fromWarehouse,
        string toWarehouse,
        OrderItemsLine item,
        StockTransferEnum stockTransferType = StockTransferEnum.Request,
        PickMode pickMode = PickMode.Add) =>
        new()
        {
            FromWarehouse = fromWarehouse,
            ToWarehouse = toWarehouse,
            Item = item,
            StockTransferType = stockTransferType,
            PickMode = pickMode
        };
}
