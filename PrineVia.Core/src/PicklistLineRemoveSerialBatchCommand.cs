/*
 * Names a serial or batch number and the picklist position it belongs to, for the
 * LineRemoveSerialBatch route.
 */
namespace PrineVia.Core;
public class PicklistLineRemoveSerialBatchCommand : CommandBase
{
    public const string Route = "api/Picklist/LineRemoveSerialBatch";
    public override string ApiRoute => Route;
    public string SerialBatchNum { get; set; }
    public int DocEntry { get; set; }
    public int DraftDocEntry { get; set; }
    public int PosNumber { get; set; } = -1;
    public SapObjectTypeEnum SapObjectType { get; set; } = SapObjectTypeEnum.DocOfSalesOrder;
    public int DraftPosNumber { get; set; } = -1;
    public int PicklistEntry { get; set; } = -1;
    /// <summary>
    /// Create sets neither PackageNum, ItemCode nor PickMode, so they keep -1, an empty string and
    /// PickMode.Update.
    /// </summary>
    public int PackageNum { get; set; } = -1;
    public string ItemCode { get; set; } = "";
    public PickMode PickMode { get; set; } = PickMode.Update;
    /// <summary>
    /// draftDocEntry defaults to 0 while draftPosNumber and picklistEntry default to -1, each
    /// matching its property's default.
    /// </summary>
    public static PicklistLineRemoveSerialBatchCommand Create(string serialBatchNum, int posNumber, int docEntry, SapObjectTypeEnum sapObjectType = SapObjectTypeEnum.DocOfSalesOrder, int draftPosNumber = -1, int draftDocEntry = 0, int picklistEntry = -1)
        => new PicklistLineRemoveSerialBatchCommand()
        {
            PosNumber = posNumber,
            DocEntry = docEntry,
            SapObjectType = sapObjectType,
            SerialBatchNum = serialBatchNum,
            DraftDocEntry = draftDocEntry,
            DraftPosNumber = draftPosNumber,
            PicklistEntry = picklistEntry,
        };
}
