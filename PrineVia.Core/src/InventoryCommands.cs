/*
 * Defines inventory counting requests (add a counted quantity, create a counting document, add a
 * line, move an item between counting documents) and a kanban request, each with its response.
 * Most responses add nothing to ResponseBase. The create response returns a DocEntry and DocNum,
 * and the add-line response is a list of CountingLineDto.
 */
using PrineVia.Standalone;
using Newtonsoft.Json;

namespace PrineVia.Core
{
    public class InventoryCountingAddCommand : CommandBase
    {
        public const string Route = "api/Inventory/CountingAdd";

        public override string ApiRoute => Route;

        public int DocEntry { get; set; }

        public string ItemCode { get; set; }

        public double Quantity { get; set; }

        public int BinLocation { get; set; } = -1;

        /// <summary>
        /// Defaults to Update, and Create has no mode parameter, so commands built by Create use
        /// Update until changed.
        /// </summary>
        public CountMode CountMode { get; set; } = CountMode.Update;

        public string SerialBatchNum { get; set; }

        /// <summary>
        /// Barcode, SerialBatchNum and CreateNewSerialBatch are not filled by Create; callers set
        /// them after building the command.
        /// </summary>
        public string Barcode { get; set; }

        /// <summary>
        /// The detail objects are fresh instances, not null by default, so their members can be
        /// assigned directly.
        /// </summary>
        public ItemSerialNumberDetail SerialNumberDetail { get; set; } = new ItemSerialNumberDetail();

        public ItemBatchNumberDetail BatchNumberDetail { get; set; } = new ItemBatchNumberDetail();

        public bool CreateNewSerialBatch { get; set; }

        /// <summary>
        /// binLocation defaults to -1, the same "no bin" marker the goods receipt commands use.
        /// Create(7, "A1", 3) gives DocEntry 7, Quantity 3, BinLocation -1 and CountMode Update.
        /// </summary>
        public static InventoryCountingAddCommand Create(int docEntry, string itemCode, double quantity, int binLocation = -1) => new InventoryCountingAddCommand()
        {
            DocEntry = docEntry,
            ItemCode = itemCode,
            Quantity = quantity,
            BinLocation = binLocation
        };
    }

    public class InventoryCountingAddResponse : ResponseBase { }

    public class InventoryCountingCreateCommand : CommandBase
    {
        public const string Route = "api/Inventory/CountingCreate";

        public override string ApiRoute => Route;

        public string Warehouse { get; set; }

        public string Comment { get; set; }

        public static InventoryCountingCreateCommand Create(string warehouse, string comment) => new InventoryCountingCreateCommand()
        {
            Warehouse = warehouse,
            Comment = comment
        };
    }

    /// <summary>
    /// Both values are ints, matching the int DocEntry that the other counting commands take.
    /// </summary>
    public class InventoryCountingCreateResponse : ResponseBase
    {
        public int DocEntry { get; set; }

        public int DocNum { get; set; }
    }

    public class InventoryCountingAddLineCommand : CommandBase
    {
        public const string Route = "api/Inventory/CountingAddLine";

        public override string ApiRoute => Route;

        public int DocEntry { get; set; }

        public string ItemCode { get; set; }

        public double Quantity { get; set; }

        public int BinLocation { get; set; } = -1;

        /// <summary>
        /// Same shape as the add command's factory but with no mode, barcode or serial batch data;
        /// binLocation again defaults to -1.
        /// </summary>
        public static InventoryCountingAddLineCommand Create(int docEntry, string itemCode, double quantity, int binLocation = -1) => new InventoryCountingAddLineCommand()
        {
            DocEntry = docEntry,
            ItemCode = itemCode,
            Quantity = quantity,
            BinLocation = binLocation
        };
    }

    public class InventoryCountingAddLineResponse : ListResponse<CountingLineDto> { }

    public class InventoryKanbanAddCommand : CommandBase
    {
        public const string Route = "api/Inventory/KanbanAdd";

        public override string ApiRoute => Route;

        public string ItemCode { get; set; }

        public double Quantity { get; set; }

        /// <summary>
        /// Carries only an item code and a quantity; no document entry or bin is sent.
        /// </summary>
        public static InventoryKanbanAddCommand Create(string itemCode, double quantity) => new InventoryKanbanAddCommand()
        {
            ItemCode = itemCode,
            Quantity = quantity
        };
    }

    public class InventoryKanbanAddResponse : ResponseBase { }

    public class InventoryMoveCountingListItemCommand : CommandBase
    {
        public const string Route = "api/Inventory/MoveCountingListItem";

        public override string ApiRoute => Route;

        public string ItemCode { get; set; }

        public int SourceDocEntry { get; set; }

        public int TargetDocEntry { get; set; }

        /// <summary>
        /// Both entries are required with no defaults, and nothing here rejects equal source and
        /// target values.
        /// </summary>
        public static InventoryMoveCountingListItemCommand Create(string itemCode, int sourceDocEntry, int targetDocEntry) => new InventoryMoveCountingListItemCommand()
        {
            ItemCode = itemCode,
            SourceDocEntry = sourceDocEntry,
            TargetDocEntry = targetDocEntry
        };
    }

    public class InventoryMoveCountingListItemResponse : ResponseBase { }
}
