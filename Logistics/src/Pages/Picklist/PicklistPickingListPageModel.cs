using Logistics.Controls.InfinitScrolling;
using Logistics.Helpers;
using Logistics.Models;
using Logistics.Services;
using Logistics.Interfaces;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using PrineVia.Core;
using Microsoft.Extensions.Caching.Memory;

namespace Logistics.Pages.Picklist;

public partial class PicklistPickingListPageModel : BaseViewModel
{
    private readonly LegacyMapper _mapper;
    private readonly IMemoryCache _memoryCache;
    
    [ObservableProperty]
    public InfiniteScrollCollection<PickingListExtDto> picklists;

    private string _filter = string.Empty;
    
    private const int PageSize = 25;
    
    /// <summary>
    /// Indicates if all data has been already loaded.
    /// </summary>
    private bool _allLoaded;

    public PicklistPickingListPageModel(FlurlBrabevoClient flurlClientBrabevo, FlurlSapClient flurlClientSap, 
        LegacyMapper mapper, IMemoryCache memoryCache, banditoth.MAUI.Multilanguage.Interfaces.ITranslator translator, IBarcodeService barcodeService)
        : base(flurlClientBrabevo, flurlClientSap, translator, barcodeService)
    {
        _mapper = mapper;
        _memoryCache = memoryCache;
        
        // Initialize a new instance of InfiniteScrollCollection for managing picking list collections.
        // Responsible for handling the loading more validation and the
        // loading more itself. The LoadMoreAsync is called automatically by the infiniteList based
        // on the OnCanLoadMore. We must only maintain:
        // - What is the data we obtain for the next page
        // - Are we have, in this time more data to load.
        Picklists = new InfiniteScrollCollection<PickingListExtDto>
        {
            OnLoadMore = async () =>
            {
                IsBusy = true;
                try
                {

                var lists = new InfiniteScrollCollection<PickingListExtDto>();
                
                PicklistPickingListQuery q = PicklistPickingListQuery.Create(Picklists.Count, PageSize, _filter ?? string.Empty);
                
                var result =
                    await FlurlSapClient.Call<PicklistPickingListResponse>("api/Picklist/PickingList", q, true, true);
                
                if (result == null)
                    return lists;

                _allLoaded |= result.Values == null || result.Values.Count == 0;
                lists = _allLoaded
                    ? new InfiniteScrollCollection<PickingListExtDto>()
                    : new InfiniteScrollCollection<PickingListExtDto>(_mapper.Map(result.Values));
                
                return lists;
                }
                finally
                {
                    IsBusy = false;
                }
            },
            // Given to the LoadMoreAsync only if we can Load more. If we false, the OnLoadMore is not called.
            OnCanLoadMore = () => !_allLoaded
        };
    }

    protected override async Task RefreshData(OriginEnum origin)
    {
        if (IsInitialized && origin == OriginEnum.FirstVisit)
        {
            return;
        }
        
        await LoadItems();
    }

    /// <summary>
    /// Loads data into the PickingLists collection.
    /// </summary>
    private async Task LoadItems()
    {
        TurnOnActivityIndicator();
        
        Picklists.Clear();
        _allLoaded = false;
        
        await Picklists.LoadMoreAsync();
    }
    /// <summary>
    /// Initiates the scanning process by calling the Scan method of the Scanner object.
    /// </summary>
    [RelayCommand]
    public void Scan() => Scanner.Scan();

    protected override async Task ScanReceived(BarcodeScanner.Mobile.BarcodeResult scan)
    {
        try
        {
            var displayValues = scan.DisplayValue.Split('|');
            string expression = displayValues[0];
            
            _filter = string.Empty;
            await PerformSearch(expression);
            
            var line = Picklists.FirstOrDefault();
            
            if (Picklists.Count == 1)
                await ButtonPressed(line!);
        }
        catch (Exception ex)
        {
            await Shell.Current.DisplayAlert("Error", $"{ex.Message}", "OK");
        }
    }

    [RelayCommand]
    public async Task PerformSearch(string expression)
    {
        if (_filter.Equals(expression, StringComparison.InvariantCultureIgnoreCase))
            return;

        _filter = expression;
        await LoadItems();
    }

    /// <summary>
    /// Is executed when user press on some of the picking lists. We will check if the PickingList contains only one picklist.
    /// If so, <see cref="PicklistPage"/> will be automatically loaded.
    /// </summary>
    /// <param name="line">Selected Picking List.</param>
    [RelayCommand]
    public async Task ButtonPressed(PickingListExtDto line)
    {
        TurnOnActivityIndicator();

        PicklistListQuery query = PicklistListQuery.Create(0, 2, string.Empty, false, true, line.PicklistEntry);
                
        var result =
            await FlurlSapClient.Call<PicklistListResponse>("api/Picklist/List", query, true, true);
                
        if (result is { Values.Count: 1 })
        {
            var first = result.Values.First();
            await Shell.Current.GoToAsync($"{nameof(PicklistPage)}?docEntry={first.DocEntry}&objType={first.ObjType}&picklistEntry={first.PicklistEntry}");
            return;
        }
                
        await Shell.Current.GoToAsync($"{nameof(PicklistsPage)}?listNum={line.PicklistEntry}");
    }
}
