/*
 * Backs a profile page that shows the signed-in user's name and handle and lets them choose a
 * scanner source. RefreshData reads the auth state and the stored "__scanner" preference, keeping
 * a copy in _prefScanner. Save compares the bound selection with that copy and, only when it
 * differs, stores it and shows a translated alert. RefreshData must run before Save so that both
 * values are set.
 */
using CommunityToolkit.Maui.Views;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Logistics.Helpers;
using Logistics.Interfaces;
using Logistics.Services;
using UraniumUI.Material.Controls;

namespace Logistics.Pages.Profile;

public partial class ScannerHardwarePageModel : BaseViewModel
{
    private readonly LegacyMapper _mapper;
    /// <summary>
    /// Preference value as of the last refresh, which Save uses to detect a change.
    /// </summary>
    private string _prefScanner;
    [ObservableProperty] public string userName;
    [ObservableProperty] public string publicId;
    [ObservableProperty] public string selectedScanner;

    public ScannerHardwarePageModel(FlurlBrabevoClient flurlClientBrabevo, FlurlSapClient flurlClientSap, LegacyMapper mapper, 
        banditoth.MAUI.Multilanguage.Interfaces.ITranslator translator, IBarcodeService barcodeService) : base(flurlClientBrabevo, flurlClientSap, translator, barcodeService)
    {
        _mapper = mapper;
    }
        
    protected override async Task<bool> RefreshData(OriginEnum origin)
    {
        UserName = FlurlBrabevoClient.AuthState.UserName ?? "";
        // A PreferredUsername of "ops1" shows "@ops1"; a null value gives just "@".
        PublicId = "@" + FlurlBrabevoClient.AuthState.PreferredUsername;
        // Falls back to "camera" when no scanner has been saved yet.
        _prefScanner = Preferences.Get("__scanner","camera");
        SelectedScanner = _prefScanner;
        return true;
    }

    [RelayCommand]
    public async Task Save()
    {
        // The comparison ignores case, so stored "camera" and selected "Camera" count as no change
        // and nothing is written or shown.
        if (SelectedScanner.Equals(_prefScanner, StringComparison.InvariantCultureIgnoreCase)) return;
        Preferences.Set("__scanner", SelectedScanner);
        await AppExtensions.DisplayAlert(Translator.GetTranslation("ScannerChanged"), Translator.GetTranslation("ScannerChangedDesc"), Translator.GetTranslation("OK"));
            
        _ = 5 / int.Parse("0");     //THIS IS FOR THE ANDROID DIE, DO NOT REMOVE!!!
    }

}
