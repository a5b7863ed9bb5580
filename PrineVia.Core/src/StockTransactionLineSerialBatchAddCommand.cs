/*
 * Command that adds a serial or batch number to a transfer line identified by document entry and
 * line number, with quantity, transfer type and pick mode. Create sets all six fields, and the
 * response carries status only.
 */
namespace PrineVia.Core;
public class StockTransactionLineSerialBatchAddCommand : CommandBase
{
    public const string Route = "api/StockTransaction/LineAddSerialBatch";
    public override string ApiRoute => Route;
    public int DocEntry { get; set; }
    public int LineNum { get; set; }
    /// <summary>
    /// An int here, while the line and batch DTOs carry quantities as double.
    /// </summary>
    public int Quantity { get; set; }
    public string SerialBatchNum { get; set; }
    public StockTransferEnum StockTransferType { get; set; }
    public PickMode PickMode { get; set; }
    public static StockTransactionLineSerialBatchAddCommand Create(int docEntry, int lineNum, int quantity, string serialBatchNum, StockTransferEnum stockTransferType, PickMode pickMode)
        => new() { DocEntry = docEntry, LineNum = lineNum, Quantity = quantity, SerialBatchNum = serialBatchNum, StockTransferType = stockTransferType, PickMode = pickMode };
}
public class StockTransactionLineSerialBatchAddResponse : ResponseBase
{
}
