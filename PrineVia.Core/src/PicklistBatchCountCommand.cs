/*
 * Sends a list of barcodes for a document's picklist, together with the document's object type and
 * optional draft, picklist and package numbers.
 */
using System.Collections.Generic;
namespace PrineVia.Core;
public class PicklistBatchCountCommand : CommandBase
{
    public const string Route = "api/Picklist/BatchCount";
    public override string ApiRoute => Route;
    public int DocEntry { get; set; } = -1;
    public SapObjectTypeEnum SapObjectType { get; set; } = SapObjectTypeEnum.DocOfSalesOrder;
    public int DraftDocEntry { get; set; } = -1;
    public int PicklistEntry { get; set; } = -1;
    public int PackageNum { get; set; } = -1;
    /// <summary>
    /// The empty default list survives only for instances made with new; Create stores the caller's
    /// list reference, so a null argument leaves Barcodes null.
    /// </summary>
    public List<string> Barcodes { get; set; } = new List<string>();
    /// <summary>
    /// Draft, picklist and package numbers default to -1, matching the property defaults.
    /// </summary>
    public static PicklistBatchCountCommand Create(int docEntry, SapObjectTypeEnum sapObjectType, List<string> barcodes, int draftDocEntry = -1, int picklistEntry = -1, int packageNum = -1)
        => new PicklistBatchCountCommand()
        {
            DocEntry = docEntry,
            SapObjectType = sapObjectType,
            Barcodes = barcodes,
            DraftDocEntry = draftDocEntry,
            PicklistEntry = picklistEntry,
            PackageNum = packageNum,
        };
}
