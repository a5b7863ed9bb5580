/*
 * Describes one goods receipt position, tied by its ids to a delivery note and a purchase order
 * position.
 */
namespace PrineVia.Core.Dtos;

public class GoodsReceiptLineDmsDto
{
    public string ArticleId { get; set; }

    /// <summary>
    /// Can only be read inside the class; Cleared reports true only for the exact text "Y".
    /// </summary>
    public string ClearedText { private get; set; }

    public bool Cleared
    {
        get
        {
            return ClearedText == "Y";
        }
    }

    public string Description { get; set; }

    public int DeliveryNoteID { get; set; }

    public int PositionNum { get; set; }

    public string Id { get; set; }

    public string PurchaseOrderPositionId { get; set; }

    public double Quantity { get; set; }

    public string Unit { get; set; }

    public string UnitId { get; set; }
}
