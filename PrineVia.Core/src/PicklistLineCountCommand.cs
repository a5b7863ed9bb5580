/*
 * Reports a counted quantity of an item on one picklist position with a PickMode, plus optional
 * bin, draft, measure unit, package, serial or batch number and picklist entry. Create maps its
 * parameters straight onto the matching properties; ResetTreated and the two detail objects are
 * left to the caller.
 */
namespace PrineVia.Core;
public class PicklistLineCountCommand : CommandBase
{
    public const string Route = "api/Picklist/LineCount";
    public override string ApiRoute => Route;
    public string ItemCode { get; set; }
    public double Quantity { get; set; }
    public PickMode PickMode { get; set; }
    public int DocEntry { get; set; }
    public int PosNumber { get; set; } = -1;
    public SapObjectTypeEnum SapObjectType { get; set; } = SapObjectTypeEnum.DocOfSalesOrder;
    /// <summary>
    /// This and the following int fields keep their -1 default when Create's matching parameter is
    /// omitted.
    /// </summary>
    public int BinLocation { get; set; } = -1;
    public int BinPosNumber { get; set; } = -1;
    public int DraftPosNumber { get; set; } = -1;
    public int DraftDocEntry { get; set; } = -1;
    /// <summary>
    /// Null for instances made with new, but Create passes an empty string when measureUnitCode is
    /// omitted; SerialBatchNum behaves the same way.
    /// </summary>
    public string MeasureUnitCode { get; set; }
    public int PackageNum { get; set; } = -1;
    public string SerialBatchNum { get; set; }
    public int PicklistEntry { get; set; } = -1;
    /// <summary>
    /// Not set by Create, so it stays false unless assigned afterwards.
    /// </summary>
    public bool ResetTreated { get; set; }
    // for single serialBatch update
    public ItemSerialNumberDetail SerialNumberDetail { get; set; } = new ItemSerialNumberDetail();
    /// <summary>
    /// Both detail objects start as fresh empty instances, so they are not null unless replaced.
    /// </summary>
    public ItemBatchNumberDetail BatchNumberDetail { get; set; } = new ItemBatchNumberDetail();
    public static PicklistLineCountCommand Create(string itemCode, double quantity, PickMode pickMode, int posNumber, int docEntry, SapObjectTypeEnum sapObjectType = SapObjectTypeEnum.DocOfSalesOrder, int binLocation = -1, int binPosNumber = -1, int draftPosNumber = -1, int draftDocEntry = -1, string measureUnitCode = "", int packageNum = -1, string serialBatchNum = "", int picklistEntry = -1)
        => new PicklistLineCountCommand()
        {
            ItemCode = itemCode,
            Quantity = quantity,
            PickMode = pickMode,
            PosNumber = posNumber,
            DocEntry = docEntry,
            SapObjectType = sapObjectType,
            BinLocation = binLocation,
            BinPosNumber = binPosNumber,
            DraftDocEntry = draftDocEntry,
            DraftPosNumber = draftPosNumber,
            MeasureUnitCode = measureUnitCode,
            PackageNum = packageNum,
            SerialBatchNum = serialBatchNum,
            PicklistEntry = picklistEntry,
        };
}
