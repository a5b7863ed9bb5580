/*
 * Query for the packages route keyed by document entry and object type, answered by a list of
 * PackageDto. SapObjectType defaults to DocOfSalesOrder, and Create sets both fields.
 */
namespace PrineVia.Core;
public class PicklistPackagesQuery : QueryBase
{
    public const string Route = "api/Picklist/Packages";
    public override string ApiRoute => Route;
    public int DocEntry { get; set; }
    public SapObjectTypeEnum SapObjectType { get; set; } = SapObjectTypeEnum.DocOfSalesOrder;
    public static PicklistPackagesQuery Create(int docEntry, SapObjectTypeEnum sapObjectType)
        => new PicklistPackagesQuery()
        {
            DocEntry = docEntry,
            SapObjectType = sapObjectType,
        };
}
public class PicklistPackagesResponse : ListResponse<PackageDto>
{
}
