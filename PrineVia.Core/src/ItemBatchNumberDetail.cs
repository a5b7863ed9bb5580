/*
 * Details of one batch of an item: quantities, optional dates, warehouse, status and extra texts.
 */
namespace PrineVia.Core;

public class ItemBatchNumberDetail
{
    public string ItemCode { get; set; }
    public string ItemName { get; set; }
    public string BatchNumber { get; set; }
    public double Quantity { get; set; }
    public double AvailableQuantity { get; set; }
    public double CommittedQuantity { get; set; }
    /// <summary>
    /// The three dates are nullable, so a missing date stays null.
    /// </summary>
    public DateTime? ExpirationDate { get; set; }
    public DateTime? ManufacturDate { get; set; }
    public DateTime? InDate { get; set; }
    public string Warehouse { get; set; }
    public BatchStatusEnum Status { get; set; }
    public string ManufacturerSerial { get; set; }
    public string LotNumber { get; set; }
    public string Notes { get; set; }
}
