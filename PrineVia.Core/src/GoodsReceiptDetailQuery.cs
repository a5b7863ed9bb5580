/*
 * Asks for the header details of one goods receipt document of a given SAP object type. The reply
 * holds one GoodsReceiptsDetailDto.
 */
namespace PrineVia.Core;
public class GoodsReceiptDetailQuery : QueryBase
{
    public const string Route = "api/GoodsReceipt/ListDetail";
    public override string ApiRoute => Route;
    public int DocEntry { get; set; }
    public SapObjectTypeEnum SapObjectType { get; set; }
    public static GoodsReceiptDetailQuery Create(int docEntry, SapObjectTypeEnum sapObjectType)
        => new() { DocEntry = docEntry, SapObjectType = sapObjectType };
}
/// <summary>
/// The single value lives in the inherited response container.
/// </summary>
public class GoodsReceiptListDetailResponse : SingleResponse<GoodsReceiptsDetailDto>
{
}
