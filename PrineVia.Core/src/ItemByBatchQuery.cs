/*
 * Describes a lookup of one batch of an item. ItemByBatchQuery reports its endpoint through
 * ApiRoute and carries the batch number, location and document context, and it also implements
 * ILoggingLongTime. ItemBatchResponse wraps one ItemBatchNumberDetail through SingleResponse.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrineVia.Core
{
    public class ItemByBatchQuery : QueryBase, ILoggingLongTime
    {
        public const string Route = "api/Item/ItemByBatch";
        public override string ApiRoute
        {
            get { return Route; }
        }

        public string ItemCode { get; set; }
        public string BatchNumber { get; set; }
        public string Warehouse { get; set; } = "";
        public string MeasureUnitCode { get; set; } = "";
        public bool OnlyAvailableSerialBatch { get; set; }
        public bool CheckDraft { get; set; }
        public bool SuppressNotFound { get; set; }
        public int DocEntry { get; set; }
        public int PosNumber { get; set; } = -1;
        public SapObjectTypeEnum SapObjectType { get; set; } = SapObjectTypeEnum.DocOfSalesOrder;

        /// <summary>
        /// Every property is filled from its argument. The defaults match the property initializers
        /// (DocEntry 0, PosNumber -1, DocOfSalesOrder, empty warehouse and unit code), so
        /// Create(code, batch) equals a bare initializer that sets only those two values.
        /// </summary>
        public static ItemByBatchQuery Create(string itemCode, string batchNumber, bool onlyAvailableSerialBatch = false, bool checkDraft = false, string warehouse = "", string measureUnitCode = "", bool suppressNotFound = false, int posNumber = -1, int docEntry = 0, SapObjectTypeEnum sapObjectType = SapObjectTypeEnum.DocOfSalesOrder)
        {
            return new ItemByBatchQuery
            {
                ItemCode = itemCode,
                BatchNumber = batchNumber,
                OnlyAvailableSerialBatch = onlyAvailableSerialBatch,
                CheckDraft = checkDraft,
                Warehouse = warehouse,
                MeasureUnitCode = measureUnitCode,
                SuppressNotFound = suppressNotFound,
                PosNumber = posNumber,
                DocEntry = docEntry,
                SapObjectType = sapObjectType,

            };

        }
    }

    public class ItemBatchResponse : SingleResponse<ItemBatchNumberDetail>
    {


    }
}
