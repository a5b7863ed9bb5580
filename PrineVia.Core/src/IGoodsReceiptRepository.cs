/*
 * Declares the goods receipt data contract: list and count queries, detail reads, per-line serial
 * and batch reads, and commands that count lines, edit or remove serial and batch entries, reset,
 * and create the receipt. Each operation takes one query or command object and returns a typed
 * result or response asynchronously.
 */
namespace PrineVia.Core;

public interface IGoodsReceiptRepository : IRepository
{
    // daten einlesen, listen, scans...
    Task<List<GoodsReceiptDto>> GoodsReceiptListAsync(GoodsReceiptListQuery query);
    /// <summary>
    /// Takes the same query type as GoodsReceiptListAsync, so one query object yields both the list
    /// and its count.
    /// </summary>
    Task<int> GoodsReceiptListCountAsync(GoodsReceiptListQuery query);

    Task<GoodsReceiptsDetailDto> GoodsReceiptDetailAsync(GoodsReceiptDetailQuery query);
    
    Task<GoodsReceiptLineCountResponse> PurchaseOrderLineCount(GoodsReceiptLineCountCommand query);
    Task<GoodsReceiptLineCountAllResponse> PurchaseOrderLineCountAll(GoodsReceiptLineCountAllCommand query);
    
    Task<GoodsReceiptCreateResponse> CreateGoodsReceipt(GoodsReceiptCreateCommand query);
    
    Task<List<OrderItemDto>> GoodsReceiptLinesAsync(GoodsReceiptLinesQuery query);
    Task<List<GoodsReceiptBatchLineDto>> GoodsReceiptBatchLinesAsync(GoodsReceiptBatchLinesQuery query);
    Task<List<GoodsReceiptSerialLineDto>> GoodsReceiptSerialLinesAsync(GoodsReceiptSerialLinesQuery query);
    
    Task<GoodsReceiptsItemDetailDto> GoodsReceiptItemDetailAsync(GoodsReceiptItemDetailQuery query);
    Task<GoodsReceiptLineRemoveSerialBatchResponse> PurchaseOrderLineRemoveSerialBatch(GoodsReceiptLineRemoveSerialBatchCommand query);

    Task<GoodsReceiptSerialBatchEditResponse> PurchaseOrderSerialBatchEdit(GoodsReceiptSerialBatchEditCommand query);
    
    Task<GoodsReceiptResetResponse> PurchaseOrderReset(GoodsReceiptResetCommand query);
}
