/*
 * Command for the remove route that identifies the transfer by source warehouse, target warehouse
 * and transfer type, the same triple used by the add command and the lines query. Its response
 * carries status only.
 */
namespace PrineVia.Core;
public class StockTransactionRemoveCommand : CommandBase
{
    public const string Route = "api/StockTransaction/Remove";
    public override string ApiRoute => Route;
    public string FromWarehouse { get; set; }
    public string ToWarehouse { get; set; }
    public StockTransferEnum StockTransferType { get; set; }
    public static StockTransactionRemoveCommand Create(string fromWarehouse, string toWarehouse, StockTransferEnum stockTransferType)
        => new() { FromWarehouse = fromWarehouse, ToWarehouse = toWarehouse, StockTransferType = stockTransferType };
}
public class StockTransactionRemoveResponse : ResponseBase
{
}
