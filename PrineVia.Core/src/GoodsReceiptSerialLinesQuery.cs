/*
 * Asks for the serial lines of one goods receipt position, using the same five keys as the batch
 * lines query. The reply is a list of GoodsReceiptSerialLineDto.
 */
namespace PrineVia.Core;
public class GoodsReceiptSerialLinesQuery : QueryBase
{
    public const string Route = "api/GoodsReceipt/SerialLines";
    public override string ApiRoute => Route;
    public int PosNumber { get; set; }
    public int DocEntry { get; set; }
    public SapObjectTypeEnum SapObjectType { get; set; }
    public int DraftPosNumber { get; set; }
    public int DraftDocEntry { get; set; }
    public static GoodsReceiptSerialLinesQuery Create(int posNumber, int docEntry, SapObjectTypeEnum sapObjectType, int draftPosNumber, int draftDocEntry)
        => new() { PosNumber = posNumber, DocEntry = docEntry, SapObjectType = sapObjectType, DraftPosNumber = draftPosNumber, DraftDocEntry = draftDocEntry };
}
/// <summary>
/// The list is in the inherited Values, which starts empty.
/// </summary>
public class GoodsReceiptSerialLinesResponse : ListResponse<GoodsReceiptSerialLineDto>
{
}
