/*
 * Defines the goods receipt requests with their response types: create a receipt from a document,
 * count one line, count all lines, remove or edit a line's serial or batch number, and reset. Each
 * request is addressed by DocEntry plus SapObjectType, with an optional draft entry. Each uses -1
 * as the "not set" marker for positions and bins, and some use it for entries too. Every response
 * type adds nothing to ResponseBase.
 */
using PrineVia.Standalone;
using Newtonsoft.Json;

namespace PrineVia.Core
{
    public class GoodsReceiptCreateCommand : CommandBase
    {
        public const string Route = "api/GoodsReceipt/Create";

        public override string ApiRoute => Route;

        public int DocEntry { get; set; }

        /// <summary>
        /// DraftDocEntry defaults to 0 here and in Create, while the count-all and reset commands
        /// use -1 for the same field, so code testing for a marker must know which command it
        /// reads.
        /// </summary>
        public int DraftDocEntry { get; set; }

        public SapObjectTypeEnum SapObjectType { get; set; } = SapObjectTypeEnum.DocOfPurchaseOrder;

        /// <summary>
        /// Only docEntry is required; Create(42) yields DocEntry 42, DraftDocEntry 0 and the
        /// purchase order object type.
        /// </summary>
        public static GoodsReceiptCreateCommand Create(int docEntry, int draftDocEntry = 0, SapObjectTypeEnum sapObjectType = SapObjectTypeEnum.DocOfPurchaseOrder) => new GoodsReceiptCreateCommand() 
        { 
            DocEntry = docEntry,
            DraftDocEntry = draftDocEntry,
            SapObjectType = sapObjectType
        };
    }

    public class GoodsReceiptCreateResponse : ResponseBase { }

    public class GoodsReceiptLineCountCommand : CommandBase
    {
        public const string Route = "api/GoodsReceipt/LineCount";

        public override string ApiRoute => Route;

        public string ItemCode { get; set; }

        public double Quantity { get; set; }

        public string Warehouse { get; set; }

        /// <summary>
        /// CountMode has no initializer, so a command built directly carries the enum's zero value;
        /// Create always passes one.
        /// </summary>
        public CountMode CountMode { get; set; }

        /// <summary>
        /// -1 marks no position. Create always overwrites it with posNumber, so this default
        /// applies only when the object is built or deserialized without Create.
        /// </summary>
        public int PosNumber { get; set; } = -1;

        public int DocEntry { get; set; }

        public SapObjectTypeEnum SapObjectType { get; set; } = SapObjectTypeEnum.DocOfPurchaseOrder;

        /// <summary>
        /// BinLocation, BinPosNumber and DraftPosNumber use -1 for "none", and the Create
        /// parameters repeat those defaults, so leaving them out keeps -1.
        /// </summary>
        public int BinLocation { get; set; } = -1;

        public int BinPosNumber { get; set; } = -1;

        public int DraftPosNumber { get; set; } = -1;

        public int DraftDocEntry { get; set; }

        /// <summary>
        /// The detail objects start as fresh instances rather than null, so callers can set their
        /// members without allocating them first; Create does not touch them.
        /// </summary>
        public ItemSerialNumberDetail SerialNumberDetail { get; set; } = new ItemSerialNumberDetail();

        public ItemBatchNumberDetail BatchNumberDetail { get; set; } = new ItemBatchNumberDetail();

        /// <summary>
        /// Create does not set this, so SerialBatchNum stays null unless it is assigned afterwards.
        /// </summary>
        public string SerialBatchNum { get; set; }

        public string MeasureUnitCode { get; set; }

        /// <summary>
        /// Builds a line count request; warehouse and measureUnitCode default to empty strings, not
        /// null. For example, Create("A1", 5, mode, 2, 100) gives PosNumber 2, DocEntry 100, the
        /// purchase order type, BinLocation, BinPosNumber and DraftPosNumber -1, DraftDocEntry 0
        /// and Warehouse "".
        /// </summary>
        public static GoodsReceiptLineCountCommand Create(
            string itemCode,
            double quantity,
            CountMode countMode,
            int posNumber,
            int docEntry,
            SapObjectTypeEnum sapObjectType = SapObjectTypeEnum.DocOfPurchaseOrder,
            int binLocation = -1,
            int binPosNumber = -1,
            int draftPosNumber = -1,
            int draftDocEntry = 0,
            string warehouse = "",
            string measureUnitCode = ""
            ) => new GoodsReceiptLineCountCommand()
        {
            ItemCode = itemCode,
            Quantity = quantity,
            CountMode = countMode,
            PosNumber = posNumber,
            DocEntry = docEntry,
            SapObjectType = sapObjectType,
            BinLocation = binLocation,
            BinPosNumber = binPosNumber,
            DraftDocEntry = draftDocEntry,
            DraftPosNumber = draftPosNumber,
            Warehouse = warehouse,
            MeasureUnitCode = measureUnitCode,
        };
    }

    public class GoodsReceiptLineCountResponse : ResponseBase { }

    public class GoodsReceiptLineCountAllCommand : CommandBase
    {
        public const string Route = "api/GoodsReceipt/LineCountAll";

        public override string ApiRoute => Route;

        /// <summary>
        /// DocEntry and DraftDocEntry both default to -1, so this command marks "unset" with -1
        /// rather than 0 for either entry.
        /// </summary>
        public int DocEntry { get; set; } = -1;

        public SapObjectTypeEnum SapObjectType { get; set; } = SapObjectTypeEnum.DocOfPurchaseOrder;

        public int DraftDocEntry { get; set; } = -1;

        /// <summary>
        /// Create(100) gives DocEntry 100, DraftDocEntry -1 and the purchase order type.
        /// </summary>
        public static GoodsReceiptLineCountAllCommand Create(
            int docEntry,
            SapObjectTypeEnum sapObjectType = SapObjectTypeEnum.DocOfPurchaseOrder,
            int draftDocEntry = -1
            ) => new GoodsReceiptLineCountAllCommand()
        {
            DocEntry = docEntry,
            SapObjectType = sapObjectType,
            DraftDocEntry = draftDocEntry
        };
    }

    public class GoodsReceiptLineCountAllResponse : ResponseBase { }

    public class GoodsReceiptLineRemoveSerialBatchCommand : CommandBase
    {
        public const string Route = "api/GoodsReceipt/LineRemoveSerialBatch";

        public override string ApiRoute => Route;

        public int PosNumber { get; set; } = -1;

        public int DocEntry { get; set; }

        /// <summary>
        /// Create always supplies the object type, so this initializer is seen only when the object
        /// is built or deserialized without Create.
        /// </summary>
        public SapObjectTypeEnum SapObjectType { get; set; } = SapObjectTypeEnum.DocOfSalesOrder;

        public string SerialBatchNum { get; set; }

        public int DraftPosNumber { get; set; } = -1;

        public int DraftDocEntry { get; set; }

        /// <summary>
        /// Unlike the other factories here, serialBatchNum comes first and both draft values are
        /// required with no defaults; only the object type is optional.
        /// </summary>
        public static GoodsReceiptLineRemoveSerialBatchCommand Create(
            string serialBatchNum,
            int posNumber,
            int docEntry,
            int draftPosNumber,
            int draftDocEntry,
            SapObjectTypeEnum sapObjectType = SapObjectTypeEnum.DocOfPurchaseOrder
            ) => new GoodsReceiptLineRemoveSerialBatchCommand()
        {
            PosNumber = posNumber,
            DocEntry = docEntry,
            SapObjectType = sapObjectType,
            SerialBatchNum = serialBatchNum,
            DraftDocEntry = draftDocEntry,
            DraftPosNumber = draftPosNumber
        };
    }

    public class GoodsReceiptLineRemoveSerialBatchResponse : ResponseBase { }

    public class GoodsReceiptSerialBatchEditCommand : CommandBase
    {
        public const string Route = "api/GoodsReceipt/SerialBatchEdit";

        public override string ApiRoute => Route;

        public int PosNumber { get; set; } = -1;

        public int DocEntry { get; set; }

        public SapObjectTypeEnum SapObjectType { get; set; } = SapObjectTypeEnum.DocOfPurchaseOrder;

        public int DraftPosNumber { get; set; } = -1;

        public int DraftDocEntry { get; set; }

        public string SerialBatchNum { get; set; }

        /// <summary>
        /// Starts at -1 and is not a Create parameter, so callers set it themselves; otherwise -1
        /// remains.
        /// </summary>
        public int SerialBatchLineNum { get; set; } = -1;

        public ItemSerialNumberDetail SerialNumberDetail { get; set; } = new ItemSerialNumberDetail();

        public ItemBatchNumberDetail BatchNumberDetail { get; set; } = new ItemBatchNumberDetail();

        /// <summary>
        /// Only position and entry are required; draftPosNumber defaults to -1 and draftDocEntry to
        /// 0, as in the line count factory. The detail objects and SerialBatchNum are left for the
        /// caller.
        /// </summary>
        public static GoodsReceiptSerialBatchEditCommand Create(
            int posNumber,
            int docEntry,
            SapObjectTypeEnum sapObjectType = SapObjectTypeEnum.DocOfPurchaseOrder,
            int draftPosNumber = -1,
            int draftDocEntry = 0
            ) => new GoodsReceiptSerialBatchEditCommand()
        {
            PosNumber = posNumber,
            DocEntry = docEntry,
            SapObjectType = sapObjectType,
            DraftDocEntry = draftDocEntry,
            DraftPosNumber = draftPosNumber
        };
    }

    public class GoodsReceiptSerialBatchEditResponse : ResponseBase { }

    public class GoodsReceiptResetCommand : CommandBase
    {
        public const string Route = "api/GoodsReceipt/Reset";

        public override string ApiRoute => Route;

        /// <summary>
        /// Same -1 defaults as the count-all command; Create(100) yields DocEntry 100,
        /// DraftDocEntry -1 and the purchase order type.
        /// </summary>
        public int DocEntry { get; set; } = -1;

        public SapObjectTypeEnum SapObjectType { get; set; } = SapObjectTypeEnum.DocOfPurchaseOrder;

        public int DraftDocEntry { get; set; } = -1;

        public static GoodsReceiptResetCommand Create(
            int docEntry,
            SapObjectTypeEnum sapObjectType = SapObjectTypeEnum.DocOfPurchaseOrder,
            int draftDocEntry = -1
            ) => new GoodsReceiptResetCommand() 
        { 
            DocEntry = docEntry,
            SapObjectType = sapObjectType,
            DraftDocEntry = draftDocEntry
        };
    }

    public class GoodsReceiptResetResponse : ResponseBase { }
}
