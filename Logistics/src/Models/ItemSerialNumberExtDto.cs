/*
 * Holds serial-number records: a short form with manufacturer data and status, and a detail form
 * adding lot, dates, guarantee and notes. Fields marked ObservableProperty become change-notifying
 * properties. Every formatted date gives day.month.year, or empty text when the date is null.
 */
using banditoth.MAUI.Multilanguage.Interfaces;
using PrineVia.Core;

namespace Logistics.Models;

public partial class ItemSerialNumberExtDto(ITranslator translator) : BaseDtoExt(translator)
{
    [ObservableProperty] string serialNumber;
    [ObservableProperty] string manufacturerSerialNumber;
    [ObservableProperty] DateTime? manufacturDate;

    public string Warehouse { get; set; }
    public SerialStatusEnum Status { get; set; }

    /// <summary>
    /// Formats ManufacturDate, so it gives the same text as ManufacturDateFormated in the detail
    /// class.
    /// </summary>
    public string CreateDateFormated => $"{ManufacturDate:dd.MM.yyyy}";
}

public partial class ItemSerialNumberDetailExtDto(ITranslator translator) : ItemSerialNumberExtDto(translator)
{
    [ObservableProperty] string lotNumber;
    [ObservableProperty] DateTime? inDate;
    [ObservableProperty] DateTime? expirationDate;
    /// <summary>
    /// Guarantee start and end are separate nullable dates, each of which may be missing.
    /// </summary>
    [ObservableProperty] DateTime? guaranteeStart;
    [ObservableProperty] DateTime? guaranteeEnd;
    [ObservableProperty] string notes;

    public string ItemCode { get; set; }
    public string ItemName { get; set; }

    public string ManufacturDateFormated => $"{ManufacturDate:dd.MM.yyyy}";
    public string InDateFormated => $"{InDate:dd.MM.yyyy}";
    public string ExpirationDateFormated => $"{ExpirationDate:dd.MM.yyyy}";
    public string GuaranteeStartFormated => $"{GuaranteeStart:dd.MM.yyyy}";
    /// <summary>
    /// Empty when GuaranteeEnd is null.
    /// </summary>
    public string GuaranteeEndFormated => $"{GuaranteeEnd:dd.MM.yyyy}";
}
