/*
 * Command for removing a transfer line. PosNumber and SerialBatchLineNum start at -1, and Create
 * takes no arguments and returns only defaults, so callers set the fields afterwards.
 */
namespace PrineVia.Core;
public class StockTransactionLineRemoveCommand : CommandBase
{
    public const string Route = "api/StockTransaction/LineRemove";
    public override string ApiRoute => Route;
    public int DocEntry { get; set; }
    public int PosNumber { get; set; } = -1;
    public int SerialBatchLineNum { get; set; } = -1;
    public string ItemCode { get; set; }
    public StockTransferEnum StockTransferType { get; set; }
    public static StockTransactionLineRemoveCommand Create() => new();
}
public class StockTransactionLineRemoveResponse : ResponseBase
{
}
