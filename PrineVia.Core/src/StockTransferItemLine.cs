/*
 * One stock transfer line: item, quantity and unit, management method, base-unit flag, on-hand
 * stock, bin-location flag as a string, and source and target warehouses.
 */
namespace PrineVia.Core;
public class StockTransferItemLine
{
    public int DocEntry { get; set; }
    public int LineNum { get; set; }
    public string ItemCode { get; set; }
    public string ItemName { get; set; }
    public double Quantity { get; set; }
    public string MeasureUnit { get; set; }
    public ManagementMethodEnum ManagementMethod { get; set; }
    public bool IsBaseUnit { get; set; }
    public double OnHand { get; set; }
    public string HasBinLocation { get; set; }
    public string FromWarehouse { get; set; }
    public string ToWarehouse { get; set; }
}
