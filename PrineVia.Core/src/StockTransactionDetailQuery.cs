/*
 * Query for the detail of one transfer line by document entry, line number and transfer type. The
 * response wraps a single StockTransferItemLine, and Create sets all three keys.
 */
namespace PrineVia.Core;
public class StockTransactionDetailQuery : QueryBase
{
    public const string Route = "api/StockTransaction/Detail";
    public override string ApiRoute => Route;
    public int DocEntry { get; set; }
    public int LineNum { get; set; }
    public StockTransferEnum StockTransferType { get; set; }
    public static StockTransactionDetailQuery Create(int docEntry, int lineNum, StockTransferEnum stockTransferType)
        => new() { DocEntry = docEntry, LineNum = lineNum, StockTransferType = stockTransferType };
}
public class StockTransactionDetailResponse : SingleResponse<StockTransferItemLine>
{
}
