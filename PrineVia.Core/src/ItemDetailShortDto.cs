/*
 * The base item record shared by the item and order line detail types. It holds codes and names,
 * group and manufacturer, units, lead and tolerance days, stock limits and stock figures, purchase
 * and sales flags, VAT, bin handling and the management method. Many flags are strings, and stock
 * figures such as IsAvailable, OnOrder, IsCommited and OnHand are doubles.
 */
namespace PrineVia.Core;

public class ItemDetailShortDto
{
    public string ItemCode { get; set; }
    public string ItemName { get; set; }
    public string Barcode { get; set; }
    public string SWW { get; set; }
    public string ItmsGrpCod { get; set; }
    public string ItmsGrpNam { get; set; }
    public string FirmCode { get; set; }
    public string FirmName { get; set; }
    public string InventoryItem { get; set; }
    public string UserText { get; set; }
    public string CountingUnit { get; set; }
    public string Unit { get; set; }
    public int ToleranDay { get; set; }
    public int LeadTime { get; set; }
    public double MaxStock { get; set; }
    public double MinStock { get; set; }
    /// <summary>
    /// Despite its name, it holds a quantity as a double, in line with OnHand and OnOrder.
    /// </summary>
    public double IsAvailable { get; set; }
    public double OnOrder { get; set; }
    public double IsCommited { get; set; }
    public double OnHand { get; set; }
    public int MeGroup { get; set; }
    public string MeGroupName { get; set; }
    public string InvntItem { get; set; }
    public string SellItem { get; set; }
    public string PrchseItem { get; set; }
    public string VatCode { get; set; }
    public double VatRate { get; set; }
    /// <summary>
    /// A string flag, not a bool, like the other item flags here.
    /// </summary>
    public string HasBinLocation { get; set; }
    public double MinOrderQuantity { get; set; }
    public string PrefSupplier { get; set; }
    public double Inventories { get; set; }
    public ManagementMethodEnum ManagementMethod { get; set; }
}
