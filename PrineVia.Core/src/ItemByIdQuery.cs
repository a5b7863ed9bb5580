/*
 * Describes fetching one item by its code, optionally limited to a warehouse and to available
 * serial or batch stock. ItemByIdQuery supplies the route and Create. ItemResponse and
 * ItemShortResponse both extend ResponseBase and differ only in whether Item holds an
 * ItemDetailDto or an ItemDetailShortDto.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrineVia.Core
{
    public class ItemByIdQuery : QueryBase, ILoggingLongTime
    {
        public const string Route = "api/Item/ItemById";
        public override string ApiRoute
        {
            get { return Route; }
        }

        public string ItemCode { get; set; }
        public string Warehouse { get; set; } = "";
        public bool OnlyAvailableSerialBatch { get; set; }
        public GoodsDistributionStrategyEnum GoodsDistributionStrategy { get; set; }

        /// <summary>
        /// With only itemCode given, the query gets GoodsDistributionStrategyEnum.None, an empty
        /// warehouse and no restriction to available serial or batch stock.
        /// </summary>
        public static ItemByIdQuery Create(string itemCode, bool onlyAvailableSerialBatch = false, GoodsDistributionStrategyEnum goodsDistributionStrategy = GoodsDistributionStrategyEnum.None, string warehouse = "")

        {
            return new ItemByIdQuery
            {
                ItemCode = itemCode,
                OnlyAvailableSerialBatch = onlyAvailableSerialBatch,
                GoodsDistributionStrategy = goodsDistributionStrategy,
                Warehouse = warehouse,
            };
        }
    }

    public class ItemResponse : ResponseBase
    {
        public ItemDetailDto Item { get; set; }
    }

    public class ItemShortResponse : ResponseBase
    {
        public ItemDetailShortDto Item { get; set; }
    }
}
