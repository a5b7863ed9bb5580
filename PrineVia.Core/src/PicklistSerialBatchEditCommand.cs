/*
 * Targets one serial or batch entry of a picklist position, carrying both a serial detail and a
 * batch detail object.
 */
namespace PrineVia.Core;
public class PicklistSerialBatchEditCommand : CommandBase
{
    public const string Route = "api/Picklist/SerialBatchEdit";
    public override string ApiRoute => Route;
    public int DocEntry { get; set; }
    public int DraftDocEntry { get; set; }
    public int PosNumber { get; set; } = -1;
    public SapObjectTypeEnum SapObjectType { get; set; } = SapObjectTypeEnum.DocOfSalesOrder;
    public int DraftPosNumber { get; set; } = -1;
    /// <summary>
    /// Create sets neither SerialBatchLineNum nor SerialBatchNum, so they stay -1 and null until
    /// assigned.
    /// </summary>
    public int SerialBatchLineNum { get; set; } = -1;
    public string SerialBatchNum { get; set; }
    // for single serialBatch update
    public ItemSerialNumberDetail SerialNumberDetail { get; set; } = new ItemSerialNumberDetail();
    /// <summary>
    /// Both detail objects start as fresh empty instances rather than null.
    /// </summary>
    public ItemBatchNumberDetail BatchNumberDetail { get; set; } = new ItemBatchNumberDetail();
    /// <summary>
    /// draftDocEntry defaults to 0, the same as the property, while draftPosNumber defaults to -1.
    /// </summary>
    public static PicklistSerialBatchEditCommand Create(int posNumber, int docEntry, SapObjectTypeEnum sapObjectType = SapObjectTypeEnum.DocOfSalesOrder, int draftPosNumber = -1, int draftDocEntry = 0)
        => new PicklistSerialBatchEditCommand()
        {
            PosNumber = posNumber,
            DocEntry = docEntry,
            SapObjectType = sapObjectType,
            DraftDocEntry = draftDocEntry,
            DraftPosNumber = draftPosNumber,
        };
}
