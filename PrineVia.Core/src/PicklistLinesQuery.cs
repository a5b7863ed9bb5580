/*
 * Describes a request for the lines of one picklist document, filtered by the GoodsReceiptsMode in
 * CurrentMode, answered by PicklistLinesResponse as a list of OrderItemDto.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrineVia.Core
{
    public class PicklistLinesQuery : QueryBase
    {
        public const string Route = "api/Picklist/Lines";
        public override string ApiRoute
        {
            get { return Route; }
        }

        public int DocEntry { get; set; }
        public SapObjectTypeEnum SapObjectType { get; set; } = SapObjectTypeEnum.DocOfSalesOrder;
        public GoodsReceiptsMode CurrentMode { get; set; }
        public int PicklistEntry { get; set; } = -1;

        /// <summary>
        /// Create defaults currentMode to GoodsReceiptsMode.All, whereas a query built without
        /// Create keeps the enum's default value in CurrentMode. The document type defaults to
        /// DocOfSalesOrder and the picklist entry to -1.
        /// </summary>
        public static PicklistLinesQuery Create(int docEntry, SapObjectTypeEnum sapObjectType = SapObjectTypeEnum.DocOfSalesOrder, GoodsReceiptsMode currentMode = GoodsReceiptsMode.All, int picklistEntry = -1)
        {
            return new PicklistLinesQuery
            {
                DocEntry = docEntry,
                SapObjectType = sapObjectType,
                CurrentMode = currentMode,
                PicklistEntry = picklistEntry
            };
        }
    }

    public class PicklistLinesResponse : ListResponse<OrderItemDto>
    {
    }
}
