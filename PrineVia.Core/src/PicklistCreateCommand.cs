/*
 * Requests a picklist for a document, with an optional draft entry, object type and existing
 * picklist entry.
 */
namespace PrineVia.Core;
public class PicklistCreateCommand : CommandBase
{
    public const string Route = "api/Picklist/Create";
    public override string ApiRoute => Route;
    public int DocEntry { get; set; }
    /// <summary>
    /// Has no initializer, so it is 0 both from new and from Create's default, unlike the -1 most
    /// other picklist commands use.
    /// </summary>
    public int DraftDocEntry { get; set; }
    public SapObjectTypeEnum SapObjectType { get; set; } = SapObjectTypeEnum.DocOfSalesOrder;
    /// <summary>
    /// Stays -1 unless the caller passes another entry.
    /// </summary>
    public int PicklistEntry { get; set; } = -1;
    public static PicklistCreateCommand Create(int docEntry, int draftDocEntry = 0, SapObjectTypeEnum sapObjectType = SapObjectTypeEnum.DocOfSalesOrder, int picklistEntry = -1)
        => new PicklistCreateCommand()
        {
            DocEntry = docEntry,
            DraftDocEntry = draftDocEntry,
            SapObjectType = sapObjectType,
            PicklistEntry = picklistEntry,
        };
}
