/*
 * Asks for one item's details on a goods receipt. It is keyed by item code, document, position,
 * mode, object type, bin, draft keys and barcode, and the reply holds one
 * GoodsReceiptsItemDetailDto.
 */
namespace PrineVia.Core;
public class GoodsReceiptItemDetailQuery : QueryBase
{
    public const string Route = "api/GoodsReceipt/ItemDetail";
    public override string ApiRoute => Route;
    public string ItemCode { get; set; }
    public int DocEntry { get; set; }
    public int PosNumber { get; set; }
    public GoodsReceiptsMode CurrentMode { get; set; }
    public SapObjectTypeEnum SapObjectType { get; set; }
    public int BinLocation { get; set; }
    public int DraftPosNumber { get; set; }
    public int DraftDocEntry { get; set; }
    public string Barcode { get; set; }
    /// <summary>
    /// Starts as an empty string. Create does not set it, so a caller that needs a unit assigns it
    /// after creating the query.
    /// </summary>
    public string MeasureUnitCode { get; set; } = "";
    /// <summary>
    /// Sets every field except MeasureUnitCode, in the order given in the parameter list.
    /// </summary>
    public static GoodsReceiptItemDetailQuery Create(string itemCode, int docEntry, int posNumber, GoodsReceiptsMode currentMode, SapObjectTypeEnum sapObjectType, int binLocation, int draftPosNumber, int draftDocEntry, string barcode)
        => new() { ItemCode = itemCode, DocEntry = docEntry, PosNumber = posNumber, CurrentMode = currentMode, SapObjectType = sapObjectType, BinLocation = binLocation, DraftPosNumber = draftPosNumber, DraftDocEntry = draftDocEntry, Barcode = barcode };
}
public class GoodsReceiptItemDetailResponse : SingleResponse<GoodsReceiptsItemDetailDto>
{
}
