/*
 * Query message for the package-detail route, keyed by document entry, package code, object type
 * and draft entry, and answered by a response that wraps a single OrderPackageDto. ApiRoute
 * returns the Route constant.
 */
namespace PrineVia.Core;
public class PicklistPackageDetailQuery : QueryBase
{
    public const string Route = "api/Picklist/PackageDetail";
    public override string ApiRoute => Route;
    public int DocEntry { get; set; }
    public string PackageCode { get; set; }
    /// <summary>
    /// Defaults to DocOfSalesOrder when the query is built with an initializer instead of Create.
    /// </summary>
    public SapObjectTypeEnum SapObjectType { get; set; } = SapObjectTypeEnum.DocOfSalesOrder;
    public int DraftDocEntry { get; set; }
    /// <summary>
    /// Sets all four keys in one call, so no field keeps its default.
    /// </summary>
    public static PicklistPackageDetailQuery Create(int docEntry, string packageCode, SapObjectTypeEnum sapObjectType, int draftDocEntry)
        => new PicklistPackageDetailQuery()
        {
            DocEntry = docEntry,
            PackageCode = packageCode,
            SapObjectType = sapObjectType,
            DraftDocEntry = draftDocEntry,
        };
}
public class PicklistPackageDetailResponse : SingleResponse<OrderPackageDto>
{
}
