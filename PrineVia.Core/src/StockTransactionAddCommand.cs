/*
 * Command for the add route that names source and target warehouses and a transfer type. Create
 * fills all three fields, and the paired response carries only the ResponseBase status fields.
 */
namespace PrineVia.Core;
public class StockTransactionAddCommand : CommandBase
{
    public const string Route = "api/StockTransaction/Add";
    public override string ApiRoute => Route;
    public string FromWarehouse { get; set; }
    public string ToWarehouse { get; set; }
    public StockTransferEnum StockTransferType { get; set; }
    public static StockTransactionAddCommand Create(string fromWarehouse, string toWarehouse, StockTransferEnum stockTransferType)
        => new() { FromWarehouse = fromWarehouse, ToWarehouse = toWarehouse, StockTransferType = stockTransferType };
}
public class StockTransactionAddResponse : ResponseBase
{
}
