/*
 * One item in an item list: codes and names, group, manufacturer, stock on hand, unit and
 * management method.
 */
namespace PrineVia.Core;

public class ItemListDto
{
    public string ItemCode { get; set; }
    public string ItemName { get; set; }
    public string Barcode { get; set; }
    public string ExtendedInfo { get; set; }
    public string FirmCode { get; set; }
    public string FirmName { get; set; }
    public string InventoryItem { get; set; }
    public string ItmsGrpCod { get; set; }
    public string ItmsGrpNam { get; set; }
    /// <summary>
    /// An int position carried with the row.
    /// </summary>
    public int Ordinal { get; set; }
    public string SWW { get; set; }
    public double OnHand { get; set; }
    public string Unit { get; set; }
    /// <summary>
    /// A boolean on each row, next to the item's management method.
    /// </summary>
    public bool OpenSerialBatchDetail { get; set; }
    public ManagementMethodEnum ManagementMethod { get; set; }
}
