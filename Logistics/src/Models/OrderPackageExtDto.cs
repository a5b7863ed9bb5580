/*
 * Holds one shipping package of an order. It carries its type, weight and unit, and its handling
 * marks. Only the tracking number raises change notifications.
 */
using banditoth.MAUI.Multilanguage.Interfaces;

namespace Logistics.Models;

public partial class OrderPackageExtDto(ITranslator translator) : BaseDtoExt(translator)
{
    /// <summary>
    /// Drives the generated TrackingNumber property, so an edit updates bound views.
    /// </summary>
    [ObservableProperty] string trackingNumber;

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
    /// The string marks and the bool flags below are set separately; nothing here derives one set
    /// from the other.
    /// </summary>
    public string Express { get; set; }
    public string DangerousGoods { get; set; }
    public string BulkyGoods { get; set; }
    public string Certified { get; set; }
    public bool IsExpress { get; set; }
    public bool IsDangerousGoods { get; set; }
    public bool IsBulkyGoods { get; set; }
    public bool IsCertified { get; set; }

    /// <summary>
    /// Used as display text. PackageNum 2 with type name "Box" gives "2 - Box".
    /// </summary>
    public override string ToString() => $"{PackageNum} - {PackageTypeName}";
}
