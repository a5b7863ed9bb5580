/*
 * Query listing the lines of a transfer between two warehouses for one transfer type. The response
 * is a list of StockTransferItemLine, and Create sets all three filters.
 */
namespace PrineVia.Core;
public class StockTransactionLinesQuery : QueryBase
{
    public const string Route = "api/StockTransaction/Lines";
    public override string ApiRoute => Route;
    public string FromWarehouse { get; set; }
    public string ToWarehouse { get; set; }
    public StockTransferEnum StockTransferType { get; set; }
    public static StockTransactionLinesQuery Create(string fromWarehouse, string toWarehouse, StockTransferEnum stockTransferType)
        => new() { FromWarehouse = fromWarehouse, ToWarehouse = toWarehouse, StockTransferType = stockTransferType };
}
public class StockTransactionLinesResponse : ListResponse<StockTransferItemLine>
{
}
