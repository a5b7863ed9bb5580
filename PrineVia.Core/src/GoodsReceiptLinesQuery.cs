/*
 * Asks for the lines of one goods receipt document in a given mode and object type. The reply is a
 * list of OrderItemDto.
 */
namespace PrineVia.Core;
public class GoodsReceiptLinesQuery : QueryBase
{
    public const string Route = "api/GoodsReceipt/Lines";
    public override string ApiRoute => Route;
    public int DocEntry { get; set; }
    public SapObjectTypeEnum SapObjectType { get; set; }
    public GoodsReceiptsMode CurrentMode { get; set; }
    public static GoodsReceiptLinesQuery Create(int docEntry, SapObjectTypeEnum sapObjectType, GoodsReceiptsMode currentMode)
        => new() { DocEntry = docEntry, SapObjectType = sapObjectType, CurrentMode = currentMode };
}
/// <summary>
/// The list is in the inherited Values, which starts empty.
/// </summary>
public class GoodsReceiptLinesResponse : ListResponse<OrderItemDto>
{
}
