/*
 * Extends the short item form with one document line's position, quantities, storage place and
 * units. Two specialised forms follow: goods receipt lines add a count mode and stock lists, and
 * picklist lines add pick data. The only computed text is the counted quantity, which takes a
 * translated label.
 */
using banditoth.MAUI.Multilanguage.Interfaces;
using PrineVia.Core;

namespace Logistics.Models;

/// <summary>
/// One document line with its item, as the goods receipt and picklist detail screens show it.
/// </summary>
public class OrderItemDetailExtDto(ITranslator translator) : ItemDetailShortExtDto(translator)
{
    public SapObjectTypeEnum ObjType { get; set; }
    public int DocEntry { get; set; }
    public int DocNum { get; set; }
    public int PosNumber { get; set; }
    public double Quantity { get; set; }
    /// <summary>
    /// The delivered, counted and ordered quantities are nullable, so "not given" stays distinct
    /// from zero.
    /// </summary>
    public double? DeliveredQty { get; set; }
    public double? CountedQty { get; set; }
    public double? OrderedQty { get; set; }
    public string Warehouse { get; set; }
    public string WarehouseName { get; set; }
    public string BinCode { get; set; }
    public int BinAbs { get; set; }
    /// <summary>
    /// Holds a batch or serial distribution number for the line.
    /// </summary>
    public string DistNumber { get; set; }
    public string MeasureUnit { get; set; }
    public string MeasureUnitCode { get; set; }
    public int DraftEntry { get; set; }
    public int DraftPosNumber { get; set; }
    public int BinPosNumber { get; set; }
    public string PickRemarks { get; set; }
    public bool IsBaseUnit { get; set; }
    public string ExtendedInfo { get; set; }
    public string GS1Relevance { get; set; }

    /// <summary>
    /// Null for the base unit; any other unit is marked OrangeRed.
    /// </summary>
    public Color MeasureUnitColor => IsBaseUnit ? null : Colors.OrangeRed;
    /// <summary>
    /// A null count shows as 0. The format keeps at most three decimals and drops trailing zeros,
    /// so 2.5 gives "&lt;Counted&gt;: 2.5" and 1.23456 gives "&lt;Counted&gt;: 1.235".
    /// </summary>
    public string CountedQuantityFormated => $"{Translator.GetTranslation("Counted")}: {(CountedQty ?? 0):0.###}";
}

/// <summary>
/// Adds the count mode and the item's transactions, batches and serials to a receipt line.
/// </summary>
public class GoodsReceiptsItemDetailExtDto(ITranslator translator) : OrderItemDetailExtDto(translator)
{
    public CountMode CountMode { get; set; }
    public List<ItemTransactionExtDto> Transactions { get; set; }
    public List<ItemBatchNumberExtDto> BatchNumbers { get; set; }
    public List<ItemSerialNumberExtDto> SerialNumbers { get; set; }
}

/// <summary>
/// Adds the picklist entry, package number, image address and pick mode to a pick line.
/// </summary>
public class PicklistItemDetailExtDto(ITranslator translator) : OrderItemDetailExtDto(translator)
{
    public int Ordinal { get; set; }
    public int PackageNum { get; set; }
    public int PicklistEntry { get; set; }
    public string ItemImageUrl { get; set; }
    public PickMode PickMode { get; set; }
}
