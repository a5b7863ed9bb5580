/*
 * Extends a counting list header with status, reference, count totals, difference figures and the
 * people taking part. Counte holds only a name.
 */
namespace PrineVia.Core;
public class CountingListDetailDto : CountingListDto
{
    public string Status { get; set; }
    public string Reference { get; set; }
    public int TeamCount { get; set; }
    public int IndvCount { get; set; }
    public double DiffQty { get; set; }
    public double DiffPercen { get; set; }
    public int Taker1Id { get; set; }
    public int Taker1Type { get; set; }
    public Counte Taker1 { get; set; }
    /// <summary>
    /// Both people lists start empty, not null.
    /// </summary>
    public List<Counte> IndividualCountees { get; set; } = new();
    public List<Counte> TeamCountees { get; set; } = new();
    public string Warehouse { get; set; }
    public string WarehouseName { get; set; }
}
public class Counte
{
    public string Name { get; set; }
}
