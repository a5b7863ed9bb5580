/*
 * Holds a document line as lists show it, with item, price, quantity, warehouse and bin data.
 * Warehouse groups of these lines and of picklist lines each carry the warehouse code as their
 * key. Computed members supply icons, flags and formatted text, and the bin label takes a
 * translated prefix.
 */
using banditoth.MAUI.Multilanguage.Interfaces;
using PrineVia.Core;

namespace Logistics.Models;

public partial class OrderItemExtDto(ITranslator translator) : BaseDtoExt(translator)
{
    /// <summary>
    /// Drives the generated ItemCode property, which raises a change notice when assigned.
    /// </summary>
    [ObservableProperty] public string itemCode;

    public int VisOrder { get; set; }
    public int PosNumber { get; set; }
    public string Description { get; set; }
    public double PriceNet { get; set; }
    public string Currency { get; set; }
    public string MeasureUnit { get; set; }
    public double PriceInclVat { get; set; }
    public double PriceNetPerQuantity { get; set; }
    public string ItemName { get; set; }
    public string ExtendedInfo { get; set; }
    /// <summary>
    /// QuantityFormatted reads this value.
    /// </summary>
    public double Quantity { get; set; }
    public double QuantityPiece { get; set; }
    public string Warehouse { get; set; }
    public string WarehouseName { get; set; }
    public string Barcode { get; set; }
    public string LineRef { get; set; }
    public string ItemRef { get; set; }
    public string Stm1 { get; set; }
    public string Stm1Code { get; set; }
    public string BinCode { get; set; }
    public int BinAbs { get; set; }
    public string DistNumber { get; set; }
    public string TreeType { get; set; }
    public string PartialDelivery { get; set; }
    public int DocEntry { get; set; }
    public int DraftEntry { get; set; }
    public int DraftPosNumber { get; set; }
    public ManagementMethodEnum ManagementMethod { get; set; }

    /// <summary>
    /// Set from outside; nothing in these types computes it.
    /// </summary>
    public bool ShowQuantity { get; set; }
    public CountMode CountMode { get; set; }

    /// <summary>
    /// Grouping key of the document's lines; never empty, so it also works as the first group's key.
    /// </summary>
    public string WarehouseFormated => $"{Warehouse} - {WarehouseName}";
    public string Thumbnail => "ico_204_availablebox";
    /// <summary>
    /// Null for items with no management method, otherwise the barcode icon name.
    /// </summary>
    public string ItemKind => ManagementMethod == ManagementMethodEnum.None ? null : "ico_200_barcode";
    /// <summary>
    /// False for both null and empty bin codes.
    /// </summary>
    public bool HasBinCode => !string.IsNullOrEmpty(BinCode);
    /// <summary>
    /// The translated "BinLocation" label, a colon, then the bin code.
    /// </summary>
    public string BinCodeFormatted => $"{Translator.GetTranslation("BinLocation")}: {BinCode}";
    /// <summary>
    /// At most three decimals with trailing zeros dropped, so 12.5 gives "12.5" and 3 gives "3".
    /// </summary>
    public string QuantityFormatted => $"{Quantity:0.###}";
}

/// <summary>
/// The rows are copied into the group, and the warehouse code is fixed at construction.
/// </summary>
public class OrderItemGroupExtDto(string whsCode, List<OrderItemExtDto> items) : List<OrderItemExtDto>(items)
{
    public string WhsCode { get; } = whsCode;
}

/// <summary>
/// A line on a picklist, with its picklist entry and pick mode.
/// </summary>
public class PicklistItemExtDto(ITranslator translator) : OrderItemExtDto(translator)
{
    public int PicklistEntry { get; set; }
    public PickMode PickMode { get; set; }
}

public class PicklistItemGroupExtDto(string whsCode, List<PicklistItemExtDto> items) : List<PicklistItemExtDto>(items)
{
    public string WhsCode { get; } = whsCode;
}
