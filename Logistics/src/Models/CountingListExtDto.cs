/*
 * Holds the data shapes for inventory counting: a counting list header, its detail form, single
 * count lines and a group of lines with a warehouse code. Each shape takes a translator and passes
 * it to the base class. The header uses it to build its label, and the remaining computed members
 * return fixed icon names, flags or formatted text for display.
 */
using banditoth.MAUI.Multilanguage.Interfaces;
using PrineVia.Core;

namespace Logistics.Models;

public class CountingListExtDto(ITranslator translator) : BaseDtoExt(translator)
{
    public int Id { get; set; }
    public int DocNum { get; set; }
    public DateTime CountDate { get; set; }
    public TimeSpan CountTime { get; set; }
    public int CountType { get; set; }
    public int UpdateTS { get; set; }
    public string IsAdHoc { get; set; }
    public string Remarks { get; set; }

    /// <summary>
    /// A fixed icon resource name, the same for every list.
    /// </summary>
    public string Thumbnail => "ico_208_warehouse";
    /// <summary>
    /// The translation of the "InventoryCount" key, a space, then the number. DocNum 42 gives
    /// "&lt;translation&gt; 42".
    /// </summary>
    public string DocNumFormatted => $"{Translator.GetTranslation("InventoryCount")} {DocNum}";
    public string Title => Remarks;
    /// <summary>
    /// The date as day.month.year, a space, then the count time as hours and minutes. In the
    /// TimeSpan format the colon must be escaped. A CountTime of 9 h 5 min gives "09:05".
    /// </summary>
    public string CountDateTimeFormatted => $"{CountDate:dd.MM.yyyy} {CountTime:hh\\:mm}";
}

/// <summary>
/// Adds status, counters, differences and the counting people to the header fields.
/// </summary>
public class CountingListDetailExtDto(ITranslator translator) : CountingListExtDto(translator)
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
    public List<Counte> IndividualCountees { get; set; }
    public List<Counte> TeamCountees { get; set; }
    public string Warehouse { get; set; }
    public string WarehouseName { get; set; }
}

public class CountingLineExtDto(ITranslator translator) : BaseDtoExt(translator)
{
    public int CounterId { get; set; }
    public int LineNum { get; set; }
    public string BinCode { get; set; }
    public int BinAbs { get; set; }
    public double Qty { get; set; }
    /// <summary>
    /// Holds "Y" for a counted line; LocalCounted reads it.
    /// </summary>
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
    public List<BarCodeDto> BarCodes { get; set; }
    public ManagementMethodEnum ManagementMethod { get; set; }
    public bool IsBaseUnit { get; set; }
    public string GS1Relevance { get; set; }

    public int CountingListId { get; set; }
    public bool Adhoc { get; set; }
    public string HasBinLocation { get; set; }

    public string Thumbnail => "ico_204_availablebox";
    /// <summary>
    /// Null when the item has no management method, otherwise the barcode icon name, so only batch-
    /// or serial-managed items show that icon.
    /// </summary>
    public string ItemKind => ManagementMethod == ManagementMethodEnum.None ? null : "ico_200_barcode";
    /// <summary>
    /// True only for exactly "Y"; null, "N" or "y" give false.
    /// </summary>
    public bool LocalCounted => Counted == "Y";
    /// <summary>
    /// Code and name joined with " - ", e.g. "100 - Tools". If both are null, the text is " - ".
    /// </summary>
    public string ItmsGrpFormatted => $"{ItmsGrpCod} - {ItmsGrpNam}";
    /// <summary>
    /// Null for the base unit; any other unit is marked OrangeRed.
    /// </summary>
    public Color MeasureUnitColor => IsBaseUnit ? null : Colors.OrangeRed;
}

/// <summary>
/// A list of count lines under one warehouse code. The code is set separately after construction.
/// </summary>
public class CountingLineGroupExtDto : List<CountingLineExtDto>
{
    public string WhsCode { get; set; }
}
