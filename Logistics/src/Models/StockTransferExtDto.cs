using banditoth.MAUI.Multilanguage.Interfaces;
using PrineVia.Core;

namespace Logistics.Models;

/// <summary>
/// A line of a stock transfer (draft or request). The name keeps its callers' spelling.
/// </summary>
public class StrockTransferExtDto(ITranslator translator) : BaseDtoExt(translator)
{
    public int DocEntry { get; set; }
    public int LineNum { get; set; }
    public string ItemCode { get; set; }
    public string ItemName { get; set; }
    public double Quantity { get; set; }
    public string MeasureUnit { get; set; }
    public ManagementMethodEnum ManagementMethod { get; set; }

    public string ItemKind => ManagementMethod == ManagementMethodEnum.None ? null : "ico_200_barcode";
    // A transfer line carries no bin location, so the row's bin label stays hidden.
    public bool HasBinCode => false;
    public string BinCodeFormatted => null;
    public string QuantityFormatted => $"{Quantity:0.###}";
}

public class StockTransferItemLineExtDto(ITranslator translator) : StrockTransferExtDto(translator)
{
    public bool IsBaseUnit { get; set; }
    public double OnHand { get; set; }
    public string HasBinLocation { get; set; }
    public string FromWarehouse { get; set; }
    public string ToWarehouse { get; set; }

    public Color MeasureUnitColor => IsBaseUnit ? null : Colors.OrangeRed;
}
