/*
 * Asks for the batch lines of one goods receipt position. It sends the document and position keys
 * together with the draft document and draft position keys. The reply is a list of
 * GoodsReceiptBatchLineDto.
 */
namespace PrineVia.Core;
public class GoodsReceiptBatchLinesQuery : QueryBase
{
    /// <summary>
    /// The route is a constant, so callers can use it without an instance. ApiRoute returns the
    /// same value.
    /// </summary>
    public const string Route = "api/GoodsReceipt/BatchLines";
    public override string ApiRoute => Route;
    public int PosNumber { get; set; }
    public int DocEntry { get; set; }
    public SapObjectTypeEnum SapObjectType { get; set; }
    public int DraftPosNumber { get; set; }
    public int DraftDocEntry { get; set; }
    /// <summary>
    /// Sets all five keys. The parameters come in the order position, document, object type, draft
    /// position, draft document.
    /// </summary>
    public static GoodsReceiptBatchLinesQuery Create(int posNumber, int docEntry, SapObjectTypeEnum sapObjectType, int draftPosNumber, int draftDocEntry)
        => new() { PosNumber = posNumber, DocEntry = docEntry, SapObjectType = sapObjectType, DraftPosNumber = draftPosNumber, DraftDocEntry = draftDocEntry };
}
public class GoodsReceiptBatchLinesResponse : ListResponse<GoodsReceiptBatchLineDto>
{
}
