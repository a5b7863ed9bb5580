/*
 * Shows a menu of tenant configurations for the signed-in user and switches the app into the
 * tenant the user taps. On refresh, the view model fetches a token, loads the user's settings
 * through the SAP client, maps them into menu entries and swaps the bound collection on the main
 * thread. A tap copies the tenant's host, credentials and identifiers into the shared
 * OidAuthState, stores its company policies and colors, persists both clients' auth states and
 * navigates to the dashboard. The page also hooks a shake gesture that pops navigation to the
 * root, and offers logout through the drawer.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using banditoth.MAUI.Multilanguage.Interfaces;
using CommunityToolkit.Mvvm.ComponentModel;
using PrineVia.Core;
using PrineVia.Global;
using Flurl;
using Flurl.Http;
using IdentityModel.OidcClient;
using Logistics.Controls;
using Logistics.Helpers;
using Logistics.Interfaces;
using Logistics.Models;
using Logistics.Services;
using Microsoft.Maui.ApplicationModel;

// ReSharper disable UnusedParameterInPartialMethod

namespace Logistics.Pages;

public partial class TenantsPage : BaseContentPage<TenantsPageModel>
{
    public TenantsPage(TenantsPageModel vm) : base(vm)
    {
        InitializeComponent();

        // The handler is static, so removing it before adding it keeps a second page instance from
        // attaching it twice; the accelerometer is started only if it is not already monitoring,
        // and sensor errors are swallowed so the page still builds.
        Accelerometer.ShakeDetected -= OnShakeDetected;
        Accelerometer.ShakeDetected += OnShakeDetected;
        try
        {
            // Default speed!
            var speed = SensorSpeed.Default;

            // Turn the monitoring on if it is off!
            if (!Accelerometer.IsMonitoring)
                Accelerometer.Start(speed);
        }
        catch (FeatureNotSupportedException)
        {
            // Feature not supported on device
        }
        catch (Exception)
        {
            // Other error has occured.
        }
    }

    private void OnTabbed(object sender, EventArgs eventArgs)
    {
        // Taps are ignored while busy, and the cast below assumes every ButtonView here carries a
        // UserConfigurationDtoExt as its CommandParameter.
        if (IsBusy || sender is not ButtonView btn)
            return;
        var item = (UserConfigurationDtoExt)btn.CommandParameter;
        Dispatcher.DispatchAsync(async () => { await ViewModel.ButtonPressed(item); });
    }


    /// <summary>
    /// Fires on any shake while subscribed, whichever page is visible, and pops the current Shell
    /// stack to its root.
    /// </summary>
    private static async void OnShakeDetected(object? sender, EventArgs e)
    {
        await Shell.Current.Navigation.PopToRootAsync();
    }

    private void OnBurgerMenu_OnClicked(object sender, EventArgs e) => ToggleDrawer();

    private void DrawerHeaderView_OnLogoutClicked(object sender, EventArgs e)
    {
        Dispatcher.DispatchAsync(async () => { await ViewModel.Logout(); });
    }
}

public partial class TenantsPageModel : BaseViewModel
{
    private readonly OidcClient _oidcClient;
    private readonly LegacyMapper _mapper;

    /// <summary>
    /// Assigned in RefreshData from the SAP client's auth state; ButtonPressed writes into it, so a
    /// refresh must have run before a tap.
    /// </summary>
    [ObservableProperty] public OidAuthState oidAuthState;


    /// <summary>
    /// Replaced as a whole by GetTenants instead of being edited in place, so the binding sees a
    /// single property change.
    /// </summary>
    [ObservableProperty] private ObservableCollection<TenantMenuDtoExt> _mainMenu;

    public TenantsPageModel(FlurlBrabevoClient flurlClientBrabevo, FlurlSapClient flurlClientSap, OidcClient oidcClient,
        LegacyMapper mapper, ITranslator translator, IBarcodeService barcodeService) : base(flurlClientBrabevo,
        flurlClientSap, translator, barcodeService)
    {
        _oidcClient = oidcClient;
        _mapper = mapper;

        _mainMenu = new ObservableCollection<TenantMenuDtoExt>();
    }

    public override Task ViewIsAppearing()
    {
        SyncUiLanguage();
        return base.ViewIsAppearing();
    }

    protected override async Task RefreshData(OriginEnum origin)
    {
        // Tenants are loaded first; OidAuthState is taken afterwards, even when loading failed.
        await GetTenants();
        OidAuthState = FlurlSapClient.AuthState;
    }

    private async Task GetTenants()
    {
        try
        {
            var menu = new ObservableCollection<TenantMenuDtoExt>();
            // The token is fetched first because its UserId is sent as the identification query
            // value.
            await FlurlBrabevoClient.AuthState.FetchToken(_oidcClient, "http");
            var response = await FlurlSapClient.WithHeader("Retry", true)
                .Request("configuration/settings/search/findAllByIdentificationAndApplicationName")
                .AppendQueryParam("name", "MobileLogistics")
                .AppendQueryParam("identification", FlurlBrabevoClient.AuthState.UserId)
                .GetJsonAsync<ConfigDto>();

            // A null response or one with no settings returns early, leaving the current menu
            // unchanged.
            if (response == null || response._embedded.settings.Length == 0) return;
            // Each mapped tenant becomes one entry, all sharing the same icon.
            foreach (var tenant in _mapper.Map(response))
                menu.Add(new TenantMenuDtoExt
                {
                    Title = tenant.Name,
                    Subtitle = tenant.Description,
                    Configuration = tenant,
                    Icon = "ico_208_warehouse"
                });

            // The new collection is assigned on the main thread because the UI is bound to
            // MainMenu.
            await MainThread.InvokeOnMainThreadAsync(() => { MainMenu = menu; });
        }
        catch (Exception e)
        {
            // Any failure, network or mapping, shows the exception message in an alert and keeps
            // the old menu.
            await Application.Current.MainPage.DisplayAlert(Translator.GetTranslation("ErrorOccured"),
                e.Message, Translator.GetTranslation("OK"));
        }
    }

    internal async Task ButtonPressed(UserConfigurationDtoExt tenant)
    {
        IsBusy = true;
        OidAuthState.AccountType = tenant.AccountType;
        OidAuthState.Stage = tenant.Stage;
        OidAuthState.SapHost = tenant.Host;
        // The stored access value is decrypted before it is placed in the auth state; the key
        // comes from DateTimeExtensions.Sequence with a zero offset.
        OidAuthState.SapAccess = Rijndael.Decrypt(tenant.Access, DateTimeExtensions.Sequence(TimeSpan.Zero));
        OidAuthState.Subscriptions = tenant.Subscriptions;
        OidAuthState.SapUserName = tenant.SapUserName;
        OidAuthState.SapDatabase = tenant.SapDatabase;
        OidAuthState.TenantId = tenant.TenantId;
        // Company policies are written to preferences under fixed keys, so they outlive this page
        // and the process.
        Preferences.Set("__hideQuantities", tenant.CompanyPolicies.HideQuantities);
        Preferences.Set("__packagingItemAllocation", tenant.CompanyPolicies.PackagingItemAllocation);
        Preferences.Set("__itemScanningGoodsReceiptOnly", tenant.CompanyPolicies.ItemScanningGoodsReceiptEnabled);
        Preferences.Set("__itemScanningPicklistOnly", tenant.CompanyPolicies.ItemScanningPicklistEnabled);
        Preferences.Set("__itemScanningCountingOnly", tenant.CompanyPolicies.ItemScanningCountingEnabled);
        Preferences.Set("__bulkScanEnabledKeyName", tenant.CompanyPolicies.BulkScanEnabled);
        Preferences.Set("__trackingNumberKeyName", tenant.CompanyPolicies.ShowTrackingNumber);
        Preferences.Set("__adHocInventurEnabled", tenant.CompanyPolicies.AdHocInventurEnabled);
        Preferences.Set("__adHocInventurAddArticleEnabled", tenant.CompanyPolicies.AdHocInventurAddArticleEnabled);
        Preferences.Set("__switchUnitOfMeasureEnabled", tenant.CompanyPolicies.SwitchUnitOfMeasureEnabled);

        // The app-wide color resources change at once, and their hex values are stored so they
        // persist across restarts.
        Application.Current.Resources["LornedexBlue"] = tenant.NavBarColor;
        Application.Current.Resources["LornedexOrange"] = tenant.NavBarTextAccentColor;

        Preferences.Set("LornedexBlue", tenant.NavBarColorHex);
        Preferences.Set("LornedexOrange", tenant.NavBarTextAccentColorHex);

        // Both auth states are persisted before navigation, so the tenant selection is saved
        // before the dashboard opens.
        await FlurlBrabevoClient.AuthState.Persist();
        await FlurlSapClient.AuthState.Persist();

        await Shell.Current.GoToAsync("DashboardPage");
    }

    private void SyncUiLanguage()
    {
        // For example, a translator culture of de-DE gives "DE"; a stored __languageCollected
        // value takes precedence, and a value that is not a UiLanguages name falls back to EN.
        var translatorLanguage = Translator.CurrentCulture.TwoLetterISOLanguageName.ToUpperInvariant();
        var activeCulture = Preferences.Get("__languageCollected", translatorLanguage);
        if (!Enum.TryParse<UiLanguages>(activeCulture, out var language))
            language = UiLanguages.EN;
        switch (language)
        {
            case UiLanguages.DE: /*deutsch*/
                Translator.SetCurrentCulture(new CultureInfo("de"));
                break;
            case UiLanguages.EN: /*englisch*/
                Translator.SetCurrentCulture(new CultureInfo("en"));
                break;
            default:
                Translator.SetCurrentCulture(new CultureInfo("en"));
                break;
        }
    }

    public async Task Logout()
    {
        var idToken = Preferences.Get("__identity_token", default(string));
        try
        {
            // Any HTTP status is accepted and exceptions are swallowed, so the local logout below
            // runs even when the end-session call fails.
            var response = await _oidcClient.EndSessionEndpoint()
                .SetQueryParam("id_token_hint", idToken)
                .AllowAnyHttpStatus()
                .GetAsync();
        }
        catch
        {
        }
        FlurlBrabevoClient.AuthState.Logout();
        // The realm preference is cleared and the root page replaced, leaving the authenticated
        // shell.
        Preferences.Set("__realm", default(string?));
        Application.Current.MainPage = new AnonymousShell();
    }
}
