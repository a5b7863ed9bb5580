/*
 * Describes a package on a document, with package type, weight, weight unit and a PackageEditMode
 * that Create defaults to Add.
 */
namespace PrineVia.Core;
public class PicklistPackageCreateCommand : CommandBase
{
    public const string Route = "api/Picklist/PackageCreate";
    public override string ApiRoute => Route;
    public int DocEntry { get; set; }
    public int PackageType { get; set; }
    public double Weight { get; set; }
    public string WeightUnit { get; set; } = "";
    public int PackageNumber { get; set; }
    public PackageEditMode PackageEditMode { get; set; }
    public SapObjectTypeEnum SapObjectType { get; set; } = SapObjectTypeEnum.DocOfSalesOrder;
    public string ItemCode { get; set; } = "";
    /// <summary>
    /// Express and the three flags after it are strings that start as "N"; Create never changes
    /// them.
    /// </summary>
    public string Express { get; set; } = "N";
    public string DangerousGoods { get; set; } = "N";
    public string BulkyGoods { get; set; } = "N";
    public string Certified { get; set; } = "N";
    /// <summary>
    /// Create also leaves LineNum, ItemCode and TrackingNumber to the caller.
    /// </summary>
    public int LineNum { get; set; }
    /// <summary>
    /// Is -1 for an instance made with new, but Create's draftDocEntry default is 0, so the two
    /// ways of building differ here.
    /// </summary>
    public int DraftDocEntry { get; set; } = -1;
    public string TrackingNumber { get; set; }
    /// <summary>
    /// packageNumber defaults to 0 and the object type to DocOfSalesOrder.
    /// </summary>
    public static PicklistPackageCreateCommand Create(int docEntry, int packageType, double weight, string weightUnit, PackageEditMode packageEditMode = PackageEditMode.Add, SapObjectTypeEnum sapObjectType = SapObjectTypeEnum.DocOfSalesOrder, int packageNumber = 0, int draftDocEntry = 0)
        => new PicklistPackageCreateCommand()
        {
            DocEntry = docEntry,
            PackageType = packageType,
            Weight = weight,
            WeightUnit = weightUnit,
            PackageEditMode = packageEditMode,
            SapObjectType = sapObjectType,
            PackageNumber = packageNumber,
            DraftDocEntry = draftDocEntry,
        };
}
