/*
 * Describes a warehouse by code and name; the bin-location and default flags are stored as
 * strings.
 */
namespace PrineVia.Core;

public class WarehouseDto
{
    public string WhsCode { get; set; } = null!;
    public string WhsName { get; set; } = null!;
    public string HasBinLocation { get; set; } = null!;
    public string IsDefault { get; set; } = null!;
}
