/*
 * Query for the batch-lines route of one transfer line, selected by document entry, transfer type
 * and line number, with a RemainingQuantity switch. The response lists StockTransferBatchLineDto
 * rows, and Create sets all four fields.
 */
namespace PrineVia.Core;
public class StockTransactionBatchLinesQuery : QueryBase
{
    public const string Route = "api/StockTransaction/BatchLines";
    public override string ApiRoute => Route;
    public int DocEntry { get; set; }
    public StockTransferEnum StockTransferType { get; set; }
    public int LineNum { get; set; }
    public bool RemainingQuantity { get; set; }
    public static StockTransactionBatchLinesQuery Create(int docEntry, StockTransferEnum stockTransferType, int lineNum, bool remainingQuantity)
        => new() { DocEntry = docEntry, StockTransferType = stockTransferType, LineNum = lineNum, RemainingQuantity = remainingQuantity };
}
public class StockTransactionBatchLinesResponse : ListResponse<StockTransferBatchLineDto>
{
}
