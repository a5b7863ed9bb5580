/*
 * Loads picklists from the SAP service page by page for an infinite-scrolling list, filtered by a
 * search string and by ListNum. The collection's load-more callback uses the current item count as
 * the offset and stops once a response is empty. LoadItems clears the list and restarts paging on
 * refresh or when the filter changes. Scanned barcodes feed the same search, and a single match
 * opens its detail page.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using BarcodeScanner.Mobile;
using PrineVia.Core;
using banditoth.MAUI.Multilanguage.Interfaces;
using Logistics.Controls.InfinitScrolling;
using Logistics.Helpers;
using Logistics.Interfaces;
using Logistics.Models;
using Logistics.Services;

namespace Logistics.Pages.Picklist;

public partial class PicklistsPageModel : BaseViewModel
{
    private const int PageSize = 25;
    private bool _allLoaded;

    [ObservableProperty] private InfiniteScrollCollection<PicklistExtDto> picklists;

    private int _listNum;

    public int ListNum
    {
        // Zero, the unset default, is reported as -1, so queries and navigation get -1 until a
        // list number is assigned.
        get { return _listNum == 0 ? -1 : _listNum; }
        internal set { _listNum = value; }
    }

    private string _filter = string.Empty;

    public PicklistsPageModel(FlurlBrabevoClient flurlClientBrabevo, FlurlSapClient flurlClientSap, LegacyMapper mapper,
        ITranslator translator, IBarcodeService barcodeService) : base(
        flurlClientBrabevo, flurlClientSap, translator, barcodeService)
    {
        Picklists = new InfiniteScrollCollection<PicklistExtDto>
        {
            OnLoadMore = async () =>
            {
                this.IsBusy = true;
                var lists = new InfiniteScrollCollection<PicklistExtDto>();

                // The current count is the skip offset, so after 25 loaded items the next call
                // asks for items 25 to 49.
                var query = PicklistListQuery.Create(Picklists.Count, PageSize, _filter, false, true, ListNum);
                var response = await this.FlurlSapClient.Call<PicklistListResponse>("api/Picklist/List", query, true, true);

                // The compound OR keeps the flag set until LoadItems resets it, so a null or empty
                // response ends paging.
                this._allLoaded |= response?.Values == null || response.Values.Count == 0;
                if (response?.Values != null)
                {
                    lists = this._allLoaded
                        ? new InfiniteScrollCollection<PicklistExtDto>()
                        : new InfiniteScrollCollection<PicklistExtDto>(mapper.Map(response.Values));
                }

                IsBusy = false;
                return lists;
            },
            OnCanLoadMore = () => !this._allLoaded
        };
    }

    protected override async Task RefreshData(OriginEnum origin)
    {
        // A repeat first visit after initialization keeps the loaded list, and other origins
        // reload.
        if (IsInitialized && origin == OriginEnum.FirstVisit)
            return;

        await LoadItems();
    }


    private async Task LoadItems()
    {
        TurnOnActivityIndicator();
        Picklists.Clear();
        // Resetting after clearing matters, because a previous end-of-list would otherwise block
        // the first page of the new query.
        this._allLoaded = false;
        await Picklists.LoadMoreAsync();
    }

    [RelayCommand]
    public void Scan()
    {
        this.Scanner.Scan();
    }

    protected override async Task ScanReceived(BarcodeResult scan)
    {
        try
        {
            // Only text before the first '|' becomes the search term, and a value without '|' is
            // used whole.
            var parsedScan = scan.RawValue.Split('|');
            var picklistStr = parsedScan[0];
            await this.PerformSearch(picklistStr);
            if (Picklists.Count == 1)
                await ButtonPressed(Picklists.First());
        }
        catch (Exception ex)
        {
            await Shell.Current.DisplayAlert("Error", ex.Message, "OK");
        }
    }

    [RelayCommand]
    public async Task PerformSearch(string expression)
    {
        // A case-insensitive match with the current filter skips reloading, leaving the existing
        // list in place.
        if (_filter.Equals(expression, StringComparison.InvariantCultureIgnoreCase))
            return;
        _filter = expression;
        await LoadItems();
    }

    [RelayCommand]
    public async Task ButtonPressed(PicklistExtDto line)
    {
        TurnOnActivityIndicator();

        await Shell.Current.GoToAsync($"{nameof(PicklistPage)}" +
                                      $"?docEntry={line.DocEntry}&" +
                                      $"objType={line.ObjType}&" + 
                                      $"picklistEntry={ListNum}");
    }
}
