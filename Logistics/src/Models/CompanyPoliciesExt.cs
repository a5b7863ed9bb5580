/*
 * Holds company policy switches as bindable flags, and passes the translator through to the base
 * class. The toolkit generates a change-notifying property for each field.
 */
using banditoth.MAUI.Multilanguage.Interfaces;
using CommunityToolkit.Mvvm.ComponentModel;
using PrineVia.Core;
using PrineVia.Global;

namespace Logistics.Models;

public partial class CompanyPoliciesExt(ITranslator translator) : BaseDtoExt(translator)
{
    /// <summary>
    /// Set each flag through its generated PascalCase property, such as
    /// ItemScanningGoodsReceiptEnabled, so that bound UI updates; writing the field directly raises
    /// no notification.
    /// </summary>
    [ObservableProperty]
    public bool itemScanningGoodsReceiptEnabled;

    [ObservableProperty]
    public bool itemScanningPicklistEnabled;

    [ObservableProperty]
    public bool itemScanningCountingEnabled;

    [ObservableProperty]
    public bool hideQuantities;

    [ObservableProperty]
    public bool packagingItemAllocation;

    [ObservableProperty]
    public bool bulkScanEnabled;

    [ObservableProperty]
    public bool showTrackingNumber;

    [ObservableProperty]
    public bool adHocInventurEnabled;

    [ObservableProperty]
    public bool adHocInventurAddArticleEnabled;

    [ObservableProperty]
    public bool switchUnitOfMeasureEnabled;
}
