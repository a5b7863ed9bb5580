/*
 * Data for one package of an order document: entries, package number and type, item line, weight
 * and unit, and tracking number.
 */
namespace PrineVia.Core;

public class OrderPackageDto
{
    public string Code { get; set; }
    public int DocEntry { get; set; }
    public int DraftDocEntry { get; set; }
    public int PackageNum { get; set; }
    public int PackageType { get; set; }
    public string PackageTypeName { get; set; }
    public string ItemCode { get; set; }
    public int LineNum { get; set; }
    public double Weight { get; set; }
    public string WeightUnit { get; set; }
    public string WeightUnitCode { get; set; }
    /// <summary>
    /// Express, DangerousGoods, BulkyGoods and Certified are flag strings that start as "N" until
    /// set.
    /// </summary>
    public string Express { get; set; } = "N";
    public string DangerousGoods { get; set; } = "N";
    public string BulkyGoods { get; set; } = "N";
    public string Certified { get; set; } = "N";
    public string TrackingNumber { get; set; }
}
