/*
 * Models consignment packing and item characteristics. ConsignmentPacking_Dto adds package and
 * line-item lists to a packing sequence. LineItem_Dto.AddHierarchyInformation fills
 * HierarchyInformation_Dto. CharacteristicInformation_Dto groups CharacteristicValue_Dto entries:
 * SetAllergene adds one "ALLERGEN" group, and SetNutrient and SetReferenzValue each add a group
 * holding a single value with its measurements.
 */
using System.Collections.Generic;

namespace PrineVia.Global
{

  /// <summary>
  /// Needed for Dispatch
  /// </summary>
  public class ConsignmentPacking_Dto : ConsignmentPackingSequence_Dto
  {
    /// <summary>
    /// Both lists are null until assigned.
    /// </summary>
    public List<Package_Dto> Packages { get; set; }

    public List<LineItem_Dto> LineItems { get; set; }
  }

  /// <summary>
  /// Consignment Packing Sequence
  /// </summary>
  public class ConsignmentPackingSequence_Dto
  {
    public string Identifier { get; set; }
    public string ParentIdentifier { get; set; }

    public override string ToString() => $"Consignment Packing Sequence: {Identifier} / {ParentIdentifier}";
  }

  /// <summary>
  /// Hierarchy Information
  /// </summary>
  public class HierarchyInformation_Dto
  {
    public string HierarchyObjectCode { get; set; }
    public string HierarchicalStructureRelationshipCode { get; set; }
    public string ItemIdentifier { get; set; }
    public string ItemTypeIdentification { get; set; }

    /// <summary>
    /// Left null when AddHierarchyInformation receives a null quantity; otherwise its qualifier is
    /// "45E".
    /// </summary>
    public QuantityDetails_Dto ConsumerUnits { get; set; }

    public override string ToString() => $"Hierarchy Information (HYN): {ItemIdentifier}";

  }

  /// <summary>
  /// Characteristic Information
  /// </summary>
  public class CharacteristicInformation_Dto
  {
    public string CharacteristicCode { get; set; }
    public string ResponsibleAgencyCode { get; set; }
    public string CharacteristicDescription { get; set; }

    /// <summary>
    /// Example: SetAllergene with gluten "J" and milch "J" yields two values, AW and AM. With no
    /// flag equal to "J" the list is empty, but the group is still added.
    /// </summary>
    public List<CharacteristicValue_Dto> CharacteristicValues { get; set; }

    public override string ToString() => $"Characteristic Information (CCI): {CharacteristicCode}";

  }

  /// <summary>
  /// Characteristic Value
  /// </summary>
  public class CharacteristicValue_Dto
  {
    /// <summary>
    /// SetAllergene fills this, while SetNutrient and SetReferenzValue leave it null and set
    /// IdentificationCode ("Y31" or "Y30") instead.
    /// </summary>
    public string CharacteristicCode { get; set; }

    /// <summary>
    /// Identification Code
    /// </summary>
    public string IdentificationCode { get; set; }

    public string ResponsibleAgencyCode { get; set; }

    public string Value { get; set; }

    /// <summary>
    /// SetNutrient adds a second measurement only when unitCode2 is non-empty.
    /// </summary>
    public List<Measurement_Dto> Measurements { get; set; }

    public override string ToString() => $"Characteristic Value (CAV): {CharacteristicCode} / {IdentificationCode} / {Value}";

  }
}
