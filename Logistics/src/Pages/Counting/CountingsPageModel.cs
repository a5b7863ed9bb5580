/*
 * Lists inventory counting lists and navigates either to a chosen list or to the page for adding
 * one. RefreshData overrides the base view model's refresh: it reads the ad-hoc flag, queries the
 * SAP endpoint and replaces CountingList with mapped entries. A null response leaves the list as
 * it was and returns false.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using PrineVia.Core;
using PrineVia.Global;
using Logistics.Helpers;
using Logistics.Interfaces;
using Logistics.Models;
using Logistics.Services;
using UraniumUI.Dialogs;

namespace Logistics.Pages.Counting;

public partial class CountingsPageModel : BaseViewModel
{
    private readonly LegacyMapper _mapper;

    public CountingsPageModel(FlurlBrabevoClient flurlClientBrabevo, FlurlSapClient flurlClientSap,
        LegacyMapper mapper, banditoth.MAUI.Multilanguage.Interfaces.ITranslator translator, IBarcodeService barcodeService) :
        base(flurlClientBrabevo, flurlClientSap, translator, barcodeService)
    {
        _mapper = mapper;
    }

    [ObservableProperty]
    public ObservableCollection<CountingListExtDto> countingList;

    [ObservableProperty]
    public bool adHocEnabled;

    protected override async Task<bool> RefreshData(OriginEnum origin)
    {
        // The flag is read again on every refresh, so a changed preference takes effect; it
        // defaults to false when the key was never stored.
        AdHocEnabled = Preferences.Get("__adHocInventurEnabled", false);

        InventoryCountingListsQuery query = InventoryCountingListsQuery.Create();

        var response = await FlurlSapClient.Call<InventoryCountingListsResponse>("api/Inventory/CountingLists", query, true, true);
        if (null == response)
            return false;

        // Assigning a new collection raises one property change instead of one event per item.
        CountingList = new ObservableCollection<CountingListExtDto>(_mapper.Map(response.Values));

        return true;
    }

    [RelayCommand]
    public async Task ButtonPressed(CountingListExtDto line)
    {
        TurnOnActivityIndicator();
        // The query parameter docEntry carries the list's Id to CountingPage.
        await Shell.Current.GoToAsync($"CountingPage?docEntry={line.Id}");
    }

    [RelayCommand]
    public async Task AddNewCountingList()
    {
        await Shell.Current.GoToAsync("CountingListAddPage");
    }
}
