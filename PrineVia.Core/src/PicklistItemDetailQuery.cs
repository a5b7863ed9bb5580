/*
 * Describes a request for the detail of one item line in a picklist document, returned by
 * PicklistItemDetailResponse as a single PicklistItemDetailDto. The line is located by ItemCode,
 * PosNumber and DocEntry, and the query can carry a Barcode, a mode and a picklist entry.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrineVia.Core
{
    public class PicklistItemDetailQuery : QueryBase
    {
        public const string Route = "api/Picklist/ItemDetail";
        public override string ApiRoute
        {
            get { return Route; }
        }

        public string ItemCode { get; set; }
        public int PosNumber { get; set; } = -1;
        public int DocEntry { get; set; }
        public int BinLocation { get; set; } = -1;
        public SapObjectTypeEnum SapObjectType { get; set; } = SapObjectTypeEnum.DocOfSalesOrder;
        public GoodsReceiptsMode CurrentMode { get; set; } = GoodsReceiptsMode.Unmodified;
        public string Barcode { get; set; }
        public int PicklistEntry { get; set; } = -1;
        public string MeasureUnitCode { get; set; } = "";

        /// <summary>
        /// Create never sets BinLocation or MeasureUnitCode, so they keep -1 and the empty string
        /// unless assigned afterwards. Create's sapObjectType default is DocOfPurchaseOrder, while
        /// a directly built query starts at DocOfSalesOrder. Barcode defaults to empty through
        /// Create but starts null otherwise.
        /// </summary>
        public static PicklistItemDetailQuery Create(string itemCode, int posNumber, int docEntry, GoodsReceiptsMode currentMode = GoodsReceiptsMode.Unmodified, SapObjectTypeEnum sapObjectType = SapObjectTypeEnum.DocOfPurchaseOrder, string barcode = "", int picklistEntry = -1)
        {
            return new PicklistItemDetailQuery
            {
                ItemCode = itemCode,
                PosNumber = posNumber,
                DocEntry = docEntry,
                CurrentMode = currentMode,
                SapObjectType = sapObjectType,
                Barcode = barcode,
                PicklistEntry = picklistEntry
            };
        }
    }

    public class PicklistItemDetailResponse : SingleResponse<PicklistItemDetailDto>
    {
    }
}
