/*
 * One line of an order-like document: position, prices, item, quantity, warehouse, bin,
 * references, draft and picklist keys, and management method.
 */
namespace PrineVia.Core;

public class OrderItemDto
{
    public int VisOrder { get; set; }
    public int PosNumber { get; set; }
    public string Description { get; set; }
    public double PriceNet { get; set; }
    public string Currency { get; set; }
    public string MeasureUnit { get; set; }
    public double PriceInclVat { get; set; }
    public double PriceNetPerQuantity { get; set; }
    public string ItemCode { get; set; }
    public string ItemName { get; set; }
    public string ExtendedInfo { get; set; }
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
    /// <summary>
    /// Defaults to 0 here, while the detail types use -1 for no bin.
    /// </summary>
    public int BinAbs { get; set; }
    public string DistNumber { get; set; }
    public string TreeType { get; set; }
    public string PartialDelivery { get; set; }
    public int DocEntry { get; set; }
    public int DraftEntry { get; set; }
    /// <summary>
    /// PicklistEntry and DraftPosNumber default to -1 to mark that none is set.
    /// </summary>
    public int PicklistEntry { get; set; } = -1;
    public int DraftPosNumber { get; set; } = -1;
    public ManagementMethodEnum ManagementMethod { get; set; }
}
