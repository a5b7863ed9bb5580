/*
 * Holds the rows of an item list, plus a named group of those rows. The group is built from a name
 * and an existing list of rows.
 */
using banditoth.MAUI.Multilanguage.Interfaces;

namespace Logistics.Models;

public partial class ItemListExtDto(ITranslator translator) : BaseDtoExt(translator)
{
    /// <summary>
    /// Drives the generated ItemCode property, which raises a change notice when assigned.
    /// </summary>
    [ObservableProperty] public string itemCode;

    public string ItemName { get; set; }
    public string Barcode { get; set; }
    public string ExtendedInfo { get; set; }
    public string FirmCode { get; set; }
    public string FirmName { get; set; }
    public string InventoryItem { get; set; }
    public string ItmsGrpCod { get; set; }
    public string ItmsGrpNam { get; set; }
    public int Ordinal { get; set; }
    public string SWW { get; set; }
    public double OnHand { get; set; }
    public string Unit { get; set; }

    /// <summary>
    /// False for both null and empty codes.
    /// </summary>
    public bool HasBarcode => !string.IsNullOrEmpty(Barcode);
    /// <summary>
    /// E.g. "100 - Tools"; null parts leave just " - ".
    /// </summary>
    public string ItmsGrpFormated => $"{ItmsGrpCod} - {ItmsGrpNam}";
}

/// <summary>
/// The items are copied into the new group, and passing null throws from the List constructor.
/// </summary>
public class ItemListGroupExtDto(string name, List<ItemListExtDto> items) : List<ItemListExtDto>(items)
{
    public string Name { get; } = name;
}
