/*
 * Describes a lookup of one serial number of an item, within an optional document position and
 * warehouse. ItemBySerialQuery reports its endpoint through ApiRoute, is built by Create and also
 * implements ILoggingLongTime. The answer arrives as ItemSerialResponse, a SingleResponse over
 * ItemSerialNumberDetail.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrineVia.Core
{
    public class ItemBySerialQuery : QueryBase, ILoggingLongTime
    {
        public const string Route = "api/Item/ItemBySerial";
        public override string ApiRoute
        {
            get { return Route; }
        }

        public string ItemCode { get; set; }
        public string SerialNumber { get; set; }
        public bool OnlyAvailableSerialBatch { get; set; }
        public bool CheckDraft { get; set; }
        public bool SuppressNotFound { get; set; }
        public int DocEntry { get; set; }
        public int PosNumber { get; set; } = -1;
        public SapObjectTypeEnum SapObjectType { get; set; } = SapObjectTypeEnum.DocOfSalesOrder;
        public string Warehouse { get; set; } = "";

        /// <summary>
        /// Each argument is copied into its property. Warehouse comes last in the parameter list,
        /// so a caller who needs it must pass every earlier argument or use a named argument such
        /// as warehouse: "W1".
        /// </summary>
        public static ItemBySerialQuery Create(string itemCode, string serialNumber, bool onlyAvailableSerialBatch = false, bool checkDraft = false, bool suppressNotFound = false, int posNumber = -1, int docEntry = 0, SapObjectTypeEnum sapObjectType = SapObjectTypeEnum.DocOfSalesOrder, string warehouse = "")
        {
            return new ItemBySerialQuery
            {
                ItemCode = itemCode,
                SerialNumber = serialNumber,
                OnlyAvailableSerialBatch = onlyAvailableSerialBatch,
                CheckDraft = checkDraft,
                SuppressNotFound = suppressNotFound,
                PosNumber = posNumber,
                DocEntry = docEntry,
                SapObjectType = sapObjectType,
                Warehouse = warehouse
            };
        }
    }

    public class ItemSerialResponse : SingleResponse<ItemSerialNumberDetail>
    {
    }
}
