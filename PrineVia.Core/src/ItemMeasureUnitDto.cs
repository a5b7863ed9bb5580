/*
 * A unit of measure of an item.
 */
namespace PrineVia.Core;

public class ItemMeasureUnitDto
{
    /// <summary>
    /// -1 marks that no unit entry is set.
    /// </summary>
    public int UomEntry { get; set; } = -1;
    public string UomCode { get; set; }
    public string UomName { get; set; }
}
