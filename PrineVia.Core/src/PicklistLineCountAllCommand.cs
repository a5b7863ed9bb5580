/*
 * Sends only document keys, with no item, quantity or position, to the api/Picklist/LineCountAll
 * route.
 */
namespace PrineVia.Core;
public class PicklistLineCountAllCommand : CommandBase
{
    public const string Route = "api/Picklist/LineCountAll";
    public override string ApiRoute => Route;
    public int DocEntry { get; set; } = -1;
    public SapObjectTypeEnum SapObjectType { get; set; } = SapObjectTypeEnum.DocOfSalesOrder;
    public int DraftDocEntry { get; set; } = -1;
    public int PicklistEntry { get; set; } = -1;
    /// <summary>
    /// Every optional parameter defaults to its property's value, so Create(5) and new with
    /// DocEntry = 5 give equal commands.
    /// </summary>
    public static PicklistLineCountAllCommand Create(int docEntry, SapObjectTypeEnum sapObjectType = SapObjectTypeEnum.DocOfSalesOrder, int draftDocEntry = -1, int picklistEntry = -1)
        => new PicklistLineCountAllCommand()
        {
            DocEntry = docEntry,
            SapObjectType = sapObjectType,
            DraftDocEntry = draftDocEntry,
            PicklistEntry = picklistEntry,
        };
}
