/*
 * Summary of one pick list: entry, name, pick date and decimal progress.
 */
namespace PrineVia.Core;

public class PickingListDto
{
    public int PicklistEntry { get; set; }
    public string Name { get; set; }
    public DateTime PickDate { get; set; }
    public decimal Progress { get; set; }
}
