/*
 * Holds batch-number records: a short form with quantity and expiry, and a detail form with
 * manufacturer, lot and note fields. Fields marked ObservableProperty become generated properties
 * that announce their changes, so edited values update bound views.
 */
using banditoth.MAUI.Multilanguage.Interfaces;
using PrineVia.Core;

namespace Logistics.Models;

public partial class ItemBatchNumberExtDto(ITranslator translator) : BaseDtoExt(translator)
{
    [ObservableProperty] string batchNumber;
    [ObservableProperty] double quantity;
    /// <summary>
    /// Nullable because a batch may have no expiry date.
    /// </summary>
    [ObservableProperty] DateTime? expirationDate;

    public double CommittedQuantity { get; set; }
    public string Warehouse { get; set; }
    public BatchStatusEnum Status { get; set; }

    /// <summary>
    /// Gives an empty string when ExpirationDate is null, because a null value formats to nothing.
    /// </summary>
    public string ExpirationDateFormated => $"{ExpirationDate:dd.MM.yyyy}";
}

public partial class ItemBatchNumberDetailExtDto(ITranslator translator) : ItemBatchNumberExtDto(translator)
{
    [ObservableProperty] string manufacturerSerial;
    [ObservableProperty] string lotNumber;
    [ObservableProperty] DateTime? manufacturDate;
    [ObservableProperty] DateTime? inDate;
    [ObservableProperty] string notes;

    public string ItemCode { get; set; }
    public string ItemName { get; set; }
    public double AvailableQuantity { get; set; }

    /// <summary>
    /// Like the other formatted dates, this is empty when the date is null.
    /// </summary>
    public string ManufacturDateFormated => $"{ManufacturDate:dd.MM.yyyy}";
    public string InDateFormated => $"{InDate:dd.MM.yyyy}";
}
