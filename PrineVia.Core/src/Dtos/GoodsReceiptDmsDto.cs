/*
 * Holds a goods receipt header and its positions; Cleared is true only when ClearedText is exactly
 * "Y", so null, "N" or lowercase "y" all read as false.
 */
namespace PrineVia.Core.Dtos;

public class GoodsReceiptDmsDto
{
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

    public int Id { get; set; }

    public string PartnerId { get; set; }
    
    public DateTime DeliverDate { get; set; }

    public List<GoodsReceiptLineDmsDto> Positions { get; set; }
}
