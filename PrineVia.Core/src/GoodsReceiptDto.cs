/*
 * One goods receipt document as shown in lists: type, keys, dates, partner, total and partial
 * delivery flag.
 */
namespace PrineVia.Core;
public class GoodsReceiptDto
{
    public SapObjectTypeEnum ObjType { get; set; }
    public int DocEntry { get; set; }
    public int DocNum { get; set; }
    public DateTime DocDate { get; set; }
    public DateTime DocDueDate { get; set; }
    public string Reference { get; set; }
    public string CardCode { get; set; }
    public string CardName { get; set; }
    public double DocTotal { get; set; }
    public string PartialDelivery { get; set; }
    /// <summary>
    /// An int key of a related draft, kept next to DocEntry.
    /// </summary>
    public int DraftEntry { get; set; }
}
