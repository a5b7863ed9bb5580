/*
 * Declares stock transfer and transfer request creation, plus stock transaction steps: read
 * detail, lines and serial or batch lines, add or remove lines and serial or batch entries, and
 * add or remove the transaction.
 */
namespace PrineVia.Core;

public interface IStockTransactionRepository : IRepository
{
    Task<StockTransferCreateResponse> CreateStockTransfer(StockTransferCreateCommand command);

    Task<StockTransferRequestCreateResponse> CreateStockTransferRequest(StockTransferRequestCreateCommand command);

    /// <summary>
    /// Each read returns a response type rather than a DTO list, unlike most other repositories
    /// here.
    /// </summary>
    Task<StockTransactionLinesResponse> GetStockTransactionLines(StockTransactionLinesQuery query);

    Task<StockTransactionDetailResponse> GetStockTransactionDetail(StockTransactionDetailQuery query);

    Task<StockTransactionSerialLinesResponse> GetStockTransactionSerialLines(StockTransactionSerialLinesQuery query);

    Task<StockTransactionBatchLinesResponse> GetStockTransactionBatchLines(StockTransactionBatchLinesQuery query);

    Task<StockTransactionLineAddResponse> AddStockTransactionLine(StockTransactionLineAddCommand command);

    Task<StockTransactionLineSerialBatchAddResponse> AddStockTransactionLineSerialBatch(StockTransactionLineSerialBatchAddCommand command);

    Task<StockTransactionLineRemoveResponse> RemoveStockTransactionLine(StockTransactionLineRemoveCommand command);

    Task<StockTransactionAddResponse> AddStockTransaction(StockTransactionAddCommand command);

    Task<StockTransactionRemoveResponse> RemoveStockTransaction(StockTransactionRemoveCommand command);
}
