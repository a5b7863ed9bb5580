/*
 * Lets the user switch three item-scanning options on or off and keeps them in the app's
 * preference store. RefreshData loads each flag into an observable property, false when unset. The
 * bound page edits them, and Save writes them back under the same keys before returning to the
 * previous page.
 */
namespace Logistics.Pages.Profile;

public partial class SettingsPageModel : BaseViewModel
{
    private readonly Logistics.Helpers.LegacyMapper _mapper;

    /// <summary>
    /// The toolkit generates a public ItemScanningGoodsReceiptEnabled property from this field, and
    /// the code below uses that property.
    /// </summary>
    [CommunityToolkit.Mvvm.ComponentModel.ObservablePropertyAttribute]
    public bool itemScanningGoodsReceiptEnabled;

    [CommunityToolkit.Mvvm.ComponentModel.ObservablePropertyAttribute]
    public bool itemScanningPicklistEnabled;

    [CommunityToolkit.Mvvm.ComponentModel.ObservablePropertyAttribute]
    public bool itemScanningCountingEnabled;

    public SettingsPageModel(Services.FlurlBrabevoClient flurlClientBrabevo, Services.FlurlSapClient flurlClientSap,
            Logistics.Helpers.LegacyMapper mapper, banditoth.MAUI.Multilanguage.Interfaces.ITranslator translator,
            Interfaces.IBarcodeService barcodeService)
        : base(flurlClientBrabevo, flurlClientSap, translator, barcodeService)
    {
        _mapper = mapper;
    }

    protected override async Task<bool> RefreshData(OriginEnum origin)
    {
        // These keys must match those in Save, or stored choices won't load.
        ItemScanningGoodsReceiptEnabled = Preferences.Get("__itemScanningGoodsReceiptOnly", false);
        ItemScanningPicklistEnabled = Preferences.Get("__itemScanningPicklistOnly", false);
        ItemScanningCountingEnabled = Preferences.Get("__itemScanningCountingOnly", false);

        return true;
    }

    [CommunityToolkit.Mvvm.Input.RelayCommand]
    public async Task Save()
    {
        Preferences.Set("__itemScanningGoodsReceiptOnly", ItemScanningGoodsReceiptEnabled);
        Preferences.Set("__itemScanningPicklistOnly", ItemScanningPicklistEnabled);
        Preferences.Set("__itemScanningCountingOnly", ItemScanningCountingEnabled);

        // Navigating "..", animated, goes back one page, and only after all three values are
        // written.
        await Shell.Current.GoToAsync("..", true);
    }
}
