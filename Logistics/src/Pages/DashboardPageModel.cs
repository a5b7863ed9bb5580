/*
 * Dashboard view model that copies the user and database from the auth state and builds a main
 * menu with one entry per permission flag the user holds, each bound to a navigation command. When
 * the view appears, it aligns the UI culture with the language stored in the server profile. On
 * refresh, it fetches notification counts and writes translated badges onto the matching menu
 * entries on the main thread. All navigation commands share the IsBusy guard, so a navigation
 * requested while another is running is dropped. ButtonPressed finds a menu entry by permission
 * and runs its command.
 */
using PrineVia.Core;
using banditoth.MAUI.Multilanguage.Interfaces;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Flurl.Http;
using Logistics.Interfaces;
using Logistics.Models;
using Logistics.Services;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Net;
using PrineVia.Global;

namespace Logistics.Pages;

public partial class DashboardPageModel : BaseViewModel
{
    [ObservableProperty] public OidAuthState oidAuthState;
    [ObservableProperty] public string sapUser;
    [ObservableProperty] public string sapDatabase;
    [ObservableProperty] public ObservableCollection<MenuEntryDtoExt> mainMenu;
    [ObservableProperty] public ObservableCollection<NavMenuItem> navMenuItems;

    public DashboardPageModel(FlurlBrabevoClient flurlClientBrabevo, FlurlSapClient flurlClientSap, ITranslator translator, IBarcodeService barcodeService)
        : base(flurlClientBrabevo, flurlClientSap, translator, barcodeService)
    {
        App.DashboardInstance = this;

        OidAuthState = FlurlBrabevoClient.AuthState;
        // Uppercased with the current culture's casing rules.
        SapUser = FlurlBrabevoClient.AuthState.SapUserName.ToUpper();
        SapDatabase = FlurlBrabevoClient.AuthState.SapDatabase;

        // BuildMenu reads Translator and the toolkit-generated commands, so it runs here after the
        // base constructor has set them.
        NavMenuItems = SetupMenuItems();
        MainMenu = BuildMenu();
    }

    private static ObservableCollection<NavMenuItem> SetupMenuItems()
    {
        // A single fixed item whose Title is a translation key, not translated here.
        return new ObservableCollection<NavMenuItem> { new NavMenuItem { Title = "SelectCompany", Icon = "ico_208_warehouse", Route = nameof(TenantsPage) } };
    }

    /// <summary>
    /// CanExecute predicate shared by every Show command.
    /// </summary>
    private bool CanNavigate() => !IsBusy;

    protected override async Task RefreshData(OriginEnum origin)
    {
        await UpdateNotificationBadgesAsync();
    }

    public override async Task ViewIsAppearing()
    {
        await SyncUiLanguage();
    }

    private async Task UpdateNotificationBadgesAsync()
    {
        var query = NotificationQuery.Create(FlurlBrabevoClient.AuthState.Subscriptions);
        var response = await FlurlSapClient.Call<NotificationResponse>("api/Common/Notifications", query, false, true);

        // A null response or any non-OK status leaves the existing badges unchanged.
        if (response?.ResponseStatus != HttpStatusCode.OK)
            return;

        try
        {
            // Results are collected first and applied only after the loop, so a malformed
            // notification that throws leaves every badge as it was.
            var updates = new Dictionary<PermissionEnum, string>();

            foreach (var notification in response.Value.Notifications)
            {
                // Each notification is split on '|' into a permission part and a count, e.g. "X|3"
                // becomes the translated "NewItems" text formatted with "3", while "X|0" becomes
                // an empty badge that clears it.
                var parts = notification.Split('|');
                var permission = OidAuthState.ParsePermissions(parts[0]);

                var count = int.Parse(parts[1]) == 0 ? "" : parts[1];
                var badge = string.IsNullOrEmpty(count) ? "" : string.Format(Translator.GetTranslation("NewItems"), count);
                // A duplicate permission overwrites the earlier value, so the last one wins.
                updates[permission] = badge;
            }


            // Badge changes reach bound UI, so they are applied on the main thread.
            await MainThread.InvokeOnMainThreadAsync(() =>
            {
                foreach (var kvp in updates)
                {
                    // Permissions without a menu entry are skipped.
                    var entry = MainMenu?.FirstOrDefault(m => m.Subscription == kvp.Key);
                    if (entry != null)
                    {
                        entry.Badge = kvp.Value;
                    }
                }

                return;
            });
        }
        catch
        {
            //do nothing
        }
    }

    private async Task SyncUiLanguage()
    {
        // When not authenticated, neither the culture nor the stored account id is touched.
        if (!FlurlBrabevoClient.AuthState.IsAuthenticated)
            return;

        var query = ProfileLanguageGetQuery.Create(FlurlBrabevoClient.AuthState.AccountId);

        var response = await FlurlBrabevoClient
            .WithHeader("Retry", true)
            .Request("api/Profile/LanguageGet")
            .PostJsonAsync(query)
            .ReceiveJson<SingleResponse<ProfileLanguageDto>>();

        // The two-letter code is uppercased to match enum names, e.g. "de" becomes "DE"; if it is
        // not a UiLanguages member, the culture stays unchanged.
        var current = Translator.CurrentCulture.TwoLetterISOLanguageName.ToUpperInvariant();
        if (Enum.TryParse<UiLanguages>(current, out var uiLanguages) && uiLanguages != response.Value.Language)
        {
            // Only DE and EN map to a culture; any other profile language leaves the culture as it
            // is.
            CultureInfo? ci = response.Value.Language switch
            {
                UiLanguages.DE => new CultureInfo("de"),
                UiLanguages.EN => new CultureInfo("en"),
                _ => null
            };

            if (ci is not null)
            {
                Translator.SetCurrentCulture(ci);
            }
        }

        // Stored whether or not the culture changed.
        Preferences.Set("__account_id", FlurlBrabevoClient.AuthState.AccountId);
    }

    private ObservableCollection<MenuEntryDtoExt> BuildMenu()
    {
        var menu = new ObservableCollection<MenuEntryDtoExt>();

        // The call order sets the order of entries in the menu.
        AddMenuEntryIfPermissionGranted(menu, PermissionEnum.GoodReceipt, "GoodsReceipt", "GoodsReceiptDesc", "menu_trolley", ShowGoodsReceiptsCommand);
        AddMenuEntryIfPermissionGranted(menu, PermissionEnum.StockPicklist, "OrderPicking", "OrderPickingDesc", "menu_delivery", ShowPicklistsCommand);
        AddMenuEntryIfPermissionGranted(menu, PermissionEnum.StockPacklist, "OrderPickingList", "OrderPickingListDesc", "menu_forklift", ShowPacklistsCommand);
        AddMenuEntryIfPermissionGranted(menu, PermissionEnum.StockInfo, "ItemInformation", "ItemInformationDesc", "menu_barcode", ShowStockInfoCommand);
        AddMenuEntryIfPermissionGranted(menu, PermissionEnum.StockCounting, "InventoryCount", "InventoryCountDesc", "menu_counting", ShowCountingCommand);
        AddMenuEntryIfPermissionGranted(menu, PermissionEnum.ReArrangement, "StockTransfer", "StockTransferDesc", "menu_stockrotation", ShowStockTransferCommand);
        AddMenuEntryIfPermissionGranted(menu, PermissionEnum.ReArrangementDraft, "StockTransferEnquiry", "StockTransferEnquiryDesc", "menu_stockrotation_draft", ShowStockTransferDraftCommand);

        return menu;
    }

    public async Task ButtonPressed(PermissionEnum? sub)
    {
        if (sub is null)
            return;

        // Takes the first entry whose Subscription equals the permission.
        var item = MainMenu.FirstOrDefault(entry => entry.Subscription == sub);
        if (item?.Command is null)
            return;

        // Async commands are awaited, so the caller waits until navigation finishes.
        if (item.Command is IAsyncRelayCommand asyncCommand)
            await asyncCommand.ExecuteAsync(null);
        else
            item.Command.Execute(null);
    }

    private async Task NavigateToAsync(string route)
    {
        // A second request while one is running returns without navigating.
        if (IsBusy)
            return;

        IsBusy = true;
        OnPropertyChanged(nameof(CanNavigate));

        try
        {
            await Shell.Current.GoToAsync(route);
        }
        finally
        {
            // Runs even if GoToAsync throws, so navigation is not blocked afterwards.
            IsBusy = false;
            OnPropertyChanged(nameof(CanNavigate));
        }
    }

    /// <summary>
    /// The toolkit generates ShowGoodsReceiptsCommand from this method, and BuildMenu binds it to a
    /// menu entry.
    /// </summary>
    [RelayCommand(CanExecute = nameof(CanNavigate))]
    private async Task ShowGoodsReceipts() => await NavigateToAsync("GoodsReceiptsPage");

    [RelayCommand(CanExecute = nameof(CanNavigate))]
    private async Task ShowPicklists() => await NavigateToAsync("PicklistsPage");

    [RelayCommand(CanExecute = nameof(CanNavigate))]
    private async Task ShowPacklists() => await NavigateToAsync("PicklistPickingListPage");

    [RelayCommand(CanExecute = nameof(CanNavigate))]
    private async Task ShowStockInfo() => await NavigateToAsync("StockInfoItemsPage");

    [RelayCommand(CanExecute = nameof(CanNavigate))]
    private async Task ShowStockTransfer() => await NavigateToAsync("StockTransferPage");

    [RelayCommand(CanExecute = nameof(CanNavigate))]
    private async Task ShowStockTransferDraft() => await NavigateToAsync("StockTransferRequestPage");

    [RelayCommand(CanExecute = nameof(CanNavigate))]
    private async Task ShowCounting() => await NavigateToAsync("CountingsPage");

    private void AddMenuEntryIfPermissionGranted(ObservableCollection<MenuEntryDtoExt> menu,
        PermissionEnum permission, string title, string desc, string icon, IRelayCommand command)
    {
        // Bitwise flag test: the entry is added when any bit of permission is set in Permissions.
        if ((FlurlBrabevoClient.AuthState.Permissions & permission) != 0)
        {
            menu.Add(new MenuEntryDtoExt(Translator)
            {
                Title = Translator.GetTranslation(title), Subtitle = Translator.GetTranslation(desc), Icon = icon,
                Command = command, Subscription = permission
            });
        }
    }
}
