/*
 * Carries an item's code, descriptions, supplier number and purchase and sales dimensions and
 * weights as doubles, for the item add route.
 */
namespace PrineVia.Core;
public class ItemAddCommand : CommandBase
{
    public const string Route = "api/Item/ItemAdd";
    /// <summary>
    /// Returns the static Route, so code holding only the constant and code holding an instance see
    /// the same path.
    /// </summary>
    public override string ApiRoute => Route;
    public string ItemCode { get; set; }
    public string ItemDescription { get; set; }
    public string AdditionalDesicription { get; set; }
    public string SupplierNumber { get; set; }
    public double PurchaseWidth { get; set; }
    public double PurchaseHeight { get; set; }
    public double PurchaseLength { get; set; }
    public double PurchaseWeight { get; set; }
    public double SalesWidth { get; set; }
    public double SalesHeight { get; set; }
    public double SalesLength { get; set; }
    public double SalesWeight { get; set; }
    public string Comment { get; set; }
    /// <summary>
    /// Create sets nothing, so unset doubles stay 0 and strings null; callers fill the wanted
    /// fields with an object initializer.
    /// </summary>
    public static ItemAddCommand Create()
        => new ItemAddCommand()
        {
        };
}
