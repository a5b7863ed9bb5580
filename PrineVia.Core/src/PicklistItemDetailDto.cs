/*
 * Item line for a pick list, adding an ordinal and an image URL; PackageNum and PicklistEntry
 * start at -1.
 */
namespace PrineVia.Core;

public class PicklistItemDetailDto : OrderItemDetailDto
{
    public int Ordinal { get; set; }
    public int PackageNum { get; set; } = -1;
    public int PicklistEntry { get; set; } = -1;
    public string ItemImageUrl { get; set; }
}
