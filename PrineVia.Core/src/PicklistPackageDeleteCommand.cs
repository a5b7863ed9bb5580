/*
 * Names a document's package by number for deletion, along with the document's object type and
 * draft entry.
 */
namespace PrineVia.Core;
public class PicklistPackageDeleteCommand : CommandBase
{
    public const string Route = "api/Picklist/PackageDelete";
    public override string ApiRoute => Route;
    public int DocEntry { get; set; }
    public int PackageNumber { get; set; }
    public SapObjectTypeEnum SapObjectType { get; set; } = SapObjectTypeEnum.DocOfSalesOrder;
    public int DraftDocEntry { get; set; }
    /// <summary>
    /// Both the property and Create's draftDocEntry default to 0, and the object type defaults to
    /// DocOfSalesOrder whichever way the command is built.
    /// </summary>
    public static PicklistPackageDeleteCommand Create(int docEntry, int packageNumber, SapObjectTypeEnum sapObjectType = SapObjectTypeEnum.DocOfSalesOrder, int draftDocEntry = 0)
        => new PicklistPackageDeleteCommand()
        {
            DocEntry = docEntry,
            PackageNumber = packageNumber,
            SapObjectType = sapObjectType,
            DraftDocEntry = draftDocEntry,
        };
}
