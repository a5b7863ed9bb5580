/*
 * Asks for one page of goods receipts. Skip and Take select the page, and SearchString filters it.
 */
namespace PrineVia.Core;
public class GoodsReceiptListQuery : QueryBase
{
    public const string Route = "api/GoodsReceipt/List";
    public override string ApiRoute => Route;
    public int Skip { get; set; }
    public int Take { get; set; }
    /// <summary>
    /// The empty default is replaced by whatever Create is given, null included.
    /// </summary>
    public string SearchString { get; set; } = "";
    public static GoodsReceiptListQuery Create(int skip, int take, string searchString)
        => new() { Skip = skip, Take = take, SearchString = searchString };
}
public class GoodsReceiptListResponse : ListResponse<GoodsReceiptDto>
{
}
