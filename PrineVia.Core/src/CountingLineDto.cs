/*
 * Describes one line of a counting document: bin, item, group, units and warehouse, with the
 * item's barcodes in BarCodeDto entries that hold only the code. ManagementMethod and IsBaseUnit
 * come from the server as they are.
 */
namespace PrineVia.Core;
public class CountingLineDto
{
    public int CounterId { get; set; }
    public int LineNum { get; set; }
    public string BinCode { get; set; }
    public int BinAbs { get; set; }
    public double Qty { get; set; }
    public string Counted { get; set; }
    public string ItemCode { get; set; }
    public string ItemDesc { get; set; }
    public string ItmsGrpCod { get; set; }
    public string ItmsGrpNam { get; set; }
    public string Treated { get; set; }
    public string Unit { get; set; }
    public string CountingUnit { get; set; }
    public double ConversionFactor { get; set; }
    public string Warehouse { get; set; }
    public string WarehouseName { get; set; }
    /// <summary>
    /// Starts as an empty list, so it is null only if it is set to null.
    /// </summary>
    public List<BarCodeDto> BarCodes { get; set; } = new();
    public ManagementMethodEnum ManagementMethod { get; set; }
    public bool IsBaseUnit { get; set; }
    public string GS1Relevance { get; set; }
}
public class BarCodeDto
{
    public string BcdCode { get; set; }
}
