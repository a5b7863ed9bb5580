/*
 * Details of one serial number of an item: manufacturer serial, warehouse, status and extra texts.
 */
namespace PrineVia.Core;

public class ItemSerialNumberDetail
{
    public string ItemCode { get; set; }
    public string ItemName { get; set; }
    public string SerialNumber { get; set; }
    public string ManufacturerSerialNumber { get; set; }
    public DateTime? ManufacturDate { get; set; }
    public DateTime? InDate { get; set; }
    /// <summary>
    /// All dates here are nullable, including the guarantee start and end.
    /// </summary>
    public DateTime? ExpirationDate { get; set; }
    public DateTime? GuaranteeStart { get; set; }
    public DateTime? GuaranteeEnd { get; set; }
    public string Warehouse { get; set; }
    public SerialStatusEnum Status { get; set; }
    public string LotNumber { get; set; }
    public string Notes { get; set; }
}
