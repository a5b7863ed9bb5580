/*
 * Describes packages, their measurements and their identification, and each type's ToString
 * prefixes its segment tag (PAC, MEA, PCI, GIN). LineItem_Dto.AddPackage fills only PackageType.
 * AddBatch builds a PackageIdentificationDetails_Dto with a GoodsIdentityNumber_Dto and an
 * optional best-before date.
 */
using System.Collections.Generic;

namespace PrineVia.Global
{
  /// <summary>
  /// Adds no members; it is the type that LineItem_Dto.Package and ConsignmentPacking_Dto.Packages
  /// hold.
  /// </summary>
  public class Package_Dto : PackageInformation_Dto
  {
  }
  public class PackageInformation_Dto
  {
    /// <summary>
    /// Package quantity
    /// </summary>
    public string PackageQuantity { get; set; }

    /// <summary>
    /// Packaging related information (HUM/196)
    /// </summary>
    public string PackagingRelatedInformation { get; set; }

    /// <summary>
    /// 1EU Code specifying the type of package.
    /// 
    /// refer to : https://www.gs1.org/docs/EDIFACT/gs1_edifact_syntax_ref_guide.pdf
    /// </summary>
    public string PackageType { get; set; }

    public string ResponsibleAgencyCode { get; set; }

    /// <summary>
    /// Stays null until a caller assigns a list.
    /// </summary>
    public List<Measurement_Dto> Measurements { get; set; }

    public PackageIdentificationDetails_Dto PackageIdentifications { get; set; }

    /// <summary>
    /// Shows only the quantity, so two packages of different types can print the same.
    /// </summary>
    public override string ToString() => $"Package (PAC): {PackageQuantity}";

  }

  public class Measurement_Dto
  {
    /// <summary>
    /// Eg: SV (Final measurements)
    /// </summary>
    public string PurposeCode { get; set; }

    public string MeasuredAttribute { get; set; }


    /// <summary>
    /// SetNutrient sets this to "3". SetReferenzValue and AddMeasurement leave it null.
    /// </summary>
    public string MeasurementSignificanceCode { get; set; }

    public string UnitCode { get; set; }

    /// <summary>
    /// This is a non-nullable decimal, so a measurement that was never given a value reads as 0,
    /// not as missing.
    /// </summary>
    public decimal Value { get; set; }

    public override string ToString() => $"Measurements (MEA): {PurposeCode} / {MeasuredAttribute} / {Value} - {UnitCode}";
  }

  public class PackageIdentificationDetails_Dto
  {
    /// <summary>
    /// AddBatch always sets "17" here.
    /// </summary>
    public string MarkingInstruction { get; set; }

    /// <summary>
    /// BestBeforeDate = 361
    /// </summary>
    public Date_Dto BestBeforeDate { get; set; }

    /// <summary>
    /// AddBatch sets ObjectIdentificationCode to "BX" and passes all five batch strings through as
    /// given, nulls included.
    /// </summary>
    public GoodsIdentityNumber_Dto GoodsIdentity { get; set; }

    public override string ToString() => $"PackageIdentification (PCI): {MarkingInstruction}";
  }

  public class GoodsIdentityNumber_Dto
  {
    public string ObjectIdentificationCode { get; set; }

    public string ObjectIdentifier { get; set; }

    public string ObjectIdentifier2 { get; set; }

    public string ObjectIdentifier3 { get; set; }

    public string ObjectIdentifier4 { get; set; }

    public string ObjectIdentifier5 { get; set; }

    /// <summary>
    /// Only the code and the first identifier appear; identifiers 2 to 5 are left out.
    /// </summary>
    public override string ToString() => $"Goods Identity (GIN): {ObjectIdentificationCode} / {ObjectIdentifier}";
  }
}
