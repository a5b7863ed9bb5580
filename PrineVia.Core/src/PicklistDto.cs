/*
 * Header data for a document in a pick list: object type, entries and numbers, dates, business
 * partner, total, shipping fields and a completion flag.
 */
namespace PrineVia.Core;

public class PicklistDto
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
    public bool IsComplete { get; set; }
    public string Address2 { get; set; }
    public string ShipToCode { get; set; }
    public int DraftEntry { get; set; }
    /// <summary>
    /// Starts at -1 rather than 0 when no pick list entry has been assigned.
    /// </summary>
    public int PicklistEntry { get; set; } = -1;
}
