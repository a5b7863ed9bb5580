/*
 * Describes a request for the stock of one item: ItemStockByIdQuery carries ItemCode and the
 * endpoint path, and ItemStockResponse returns the figures as one ItemStockDto in Stock.
 */
namespace PrineVia.Core
{
    public class ItemStockByIdQuery : QueryBase
    {
        public const string Route = "api/Item/ItemStockById";
        public override string ApiRoute
        {
            get { return Route; }
        }

        public string ItemCode { get; set; }

        public static ItemStockByIdQuery Create(string itemCode)
        {
            return new ItemStockByIdQuery
            {
                ItemCode = itemCode
            };
        }
    }

    public class ItemStockResponse : ResponseBase
    {
        public ItemStockDto Stock { get; set; }
    }
}
