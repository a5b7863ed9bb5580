/*
 * Holds a warehouse's code, name and two flag strings; ToString renders code and name, e.g. "01 -
 * Main".
 */
using banditoth.MAUI.Multilanguage.Interfaces;

namespace Logistics.Models;

public class WarehouseExtDto(ITranslator translator) : BaseDtoExt(translator)
{
    public string WhsCode { get; set; }
    public string WhsName { get; set; }
    public string HasBinLocation { get; set; }
    public string IsDefault { get; set; }

    public override string ToString() => $"{WhsCode} - {WhsName}";
}
