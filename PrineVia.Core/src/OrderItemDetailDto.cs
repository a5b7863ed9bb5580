/*
 * Builds on the short item data with document keys, position, quantities, warehouse and bin, unit
 * of measure and draft keys.
 */
namespace PrineVia.Core;

/// <summary>
/// The line fields that the goods receipt and the picklist line details share.
/// </summary>
public class OrderItemDetailDto : ItemDetailShortDto
{
    public SapObjectTypeEnum ObjType { get; set; }
    public int DocEntry { get; set; }
    public int DocNum { get; set; }
    public int PosNumber { get; set; }
    /// <summary>
    /// All four quantities are nullable, so a figure the server leaves out stays null rather than
    /// 0.
    /// </summary>
    public double? Quantity { get; set; }
    public double? DeliveredQty { get; set; }
    public double? CountedQty { get; set; }
    public double? OrderedQty { get; set; }
    public string Warehouse { get; set; }
    public string WarehouseName { get; set; }
    public string BinCode { get; set; }
    /// <summary>
    /// -1 marks that no bin is set. DraftPosNumber and BinPosNumber below use the same default.
    /// </summary>
    public int BinAbs { get; set; } = -1;
    public string DistNumber { get; set; }
    public string MeasureUnit { get; set; }
    public string MeasureUnitCode { get; set; }
    public int DraftEntry { get; set; }
    public int DraftPosNumber { get; set; } = -1;
    public int BinPosNumber { get; set; } = -1;
    public string PickRemarks { get; set; }
    public bool IsBaseUnit { get; set; }
    public string ExtendedInfo { get; set; }
    public string GS1Relevance { get; set; }
}
