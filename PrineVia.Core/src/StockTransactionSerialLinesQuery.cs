/*
 * Query for the serial numbers on one transfer line, keyed by document entry, transfer type and
 * line number. It is answered by a list of StockTransferSerialLineDto; Create takes the type
 * before the line number, unlike the detail query.
 */
namespace PrineVia.Core;
public class StockTransactionSerialLinesQuery : QueryBase
{
    public const string Route = "api/StockTransaction/SerialLines";
    public override string ApiRoute => Route;
    public int DocEntry { get; set; }
    public StockTransferEnum StockTransferType { get; set; }
    public int LineNum { get; set; }
    public static StockTransactionSerialLinesQuery Create(int docEntry, StockTransferEnum stockTransferType, int lineNum)
        => new() { DocEntry = docEntry, StockTransferType = stockTransferType, LineNum = lineNum };
}
public class StockTransactionSerialLinesResponse : ListResponse<StockTransferSerialLineDto>
{
}
