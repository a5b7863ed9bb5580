/*
 * Holds a purchase order header with owner details, net and gross totals as doubles, and its list
 * of positions.
 */
namespace PrineVia.Core.Dtos;

public class PurchaseOrderDmsDto
{
    /// <summary>
    /// Only Cleared exposes this text, and it maps exactly "Y" to true and anything else to false.
    /// </summary>
    public string ClearedText { private get; set; }

    public bool Cleared 
    {
        get
        {
            return this.ClearedText == "Y";
        }
    }

    public string Currency { get; set; }

    public int DocumentNumber { get; set; }

    public double GrossTotalPrice { get; set; }

    public int Id { get; set; }

    public double NetTotalPrice { get; set; }

    public string PartnerId { get; set; }

    public DateTime PurchaseOrderDate { get; set; }

    public int OwnerCode { get; set; }

    public string OwnerName { get; set; }

    public string OwnerMail { get; set; }

    /// <summary>
    /// Not initialized, so Positions stays null until assigned.
    /// </summary>
    public List<PurchaseOrderLineDmsDto> Positions { get; set; }
}
