/*
 * Describes a request for an item's batch numbers and the response that carries them back.
 * ItemBatchQuery reports its endpoint path through the ApiRoute override and holds the filter
 * values as settable properties. Create fills all of them in one call. ItemBatchNumbersResponse
 * adds a BatchNumbers list on top of ResponseBase.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrineVia.Core
{
    public class ItemBatchQuery : QueryBase
    {
        public const string Route = "api/Item/ItemBatchNumbers";
        public override string ApiRoute
        {
            get { return Route; }
        }

        public string ItemCode { get; set; }
        /// <summary>
        /// Warehouse and MeasureUnitCode start as empty strings rather than null, so an unfiltered
        /// query holds empty values.
        /// </summary>
        public string Warehouse { get; set; } = "";
        public string MeasureUnitCode { get; set; } = "";
        public bool OnlyAvailableSerialBatch { get; set; }
        public GoodsDistributionStrategyEnum GoodsDistributionStrategy { get; set; }
        public bool SuppressNotFound { get; set; }
        public string SearchString { get; set; }
        public int DocEntry { get; set; }
        public int PosNumber { get; set; } = -1;
        public SapObjectTypeEnum SapObjectType { get; set; } = SapObjectTypeEnum.DocOfSalesOrder;

        /// <summary>
        /// Each argument is copied straight into its property. When docEntry is omitted, Create
        /// stores -1, while a query built with an object initializer keeps DocEntry at 0, so the
        /// two ways of building end up with different DocEntry values.
        /// </summary>
        public static ItemBatchQuery Create(string itemCode, bool onlyAvailableSerialBatch = false, GoodsDistributionStrategyEnum goodsDistributionStrategy = GoodsDistributionStrategyEnum.None, string warehouse = "", string measureUnitCode = "", string searchString = "", bool suppressNotFound = false, int posNumber = -1, int docEntry = -1, SapObjectTypeEnum sapObjectType = SapObjectTypeEnum.DocOfSalesOrder)
        {
            return new ItemBatchQuery
            {
                ItemCode = itemCode,
                OnlyAvailableSerialBatch = onlyAvailableSerialBatch,
                GoodsDistributionStrategy = goodsDistributionStrategy,
                Warehouse = warehouse,
                MeasureUnitCode = measureUnitCode,
                SearchString = searchString,
                SuppressNotFound = suppressNotFound,
                PosNumber = posNumber,
                DocEntry = docEntry,
                SapObjectType = sapObjectType,

            };
        }
    }

    public class ItemBatchNumbersResponse : ResponseBase
    {
        public List<ItemBatchNumberDetail> BatchNumbers { get; set; }
    }
}
