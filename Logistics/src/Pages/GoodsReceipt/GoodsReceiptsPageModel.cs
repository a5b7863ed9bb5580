/*
 * Shows a paged, filterable list of goods receipts fetched from the SAP client's
 * "api/GoodsReceipt/List" endpoint. The infinite-scroll collection's load callback requests the
 * next page of 25, starting at the current item count and filtered by _filter, and maps the
 * results through the mapper. A search, a scan or any refresh other than a repeat first visit
 * clears the list, resets the end flag and loads the first page again. A scan uses the text before
 * the first '|' as the filter and opens the receipt directly when exactly one match is loaded.
 */
using System.Diagnostics.CodeAnalysis;
using BarcodeScanner.Mobile;
using Logistics.Controls.InfinitScrolling;
using Logistics.Helpers;
using Logistics.Interfaces;
using Logistics.Models;
using Logistics.Services;
using banditoth.MAUI.Multilanguage.Interfaces;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using PrineVia.Core;
using Microsoft.Extensions.Caching.Memory;

namespace Logistics.Pages.GoodsReceipt;

public partial class GoodsReceiptsPageModel : BaseViewModel
{
    private readonly LegacyMapper _mapper;
    private readonly IMemoryCache _memoryCache;
    private string _filter = string.Empty;
    private const int PageSize = 25;
    /// <summary>
    /// Set once a page comes back empty, and cleared only in LoadItems. While it is set,
    /// OnCanLoadMore stops further requests.
    /// </summary>
    private bool _allLoaded = false;

    [ObservableProperty]
    public InfiniteScrollCollection<GoodsReceiptExtDto> goodsReceipts;

    public GoodsReceiptsPageModel(FlurlBrabevoClient flurlClientBrabevo, FlurlSapClient flurlClientSap, LegacyMapper mapper, IMemoryCache memoryCache, ITranslator translator, IBarcodeService barcodeService)
        : base(flurlClientBrabevo, flurlClientSap, translator, barcodeService)
    {
        _mapper = mapper;
        _memoryCache = memoryCache;

        GoodsReceipts = new InfiniteScrollCollection<GoodsReceiptExtDto>
        {
            OnLoadMore = async () =>
            {
                IsBusy = true;

                var collection = new InfiniteScrollCollection<GoodsReceiptExtDto>();

                // The skip value is the number of items already held. With 50 loaded, the next
                // request asks for items 50 to 74, so the list must be cleared before a reload to
                // restart at 0.
                var query = GoodsReceiptListQuery.Create(GoodsReceipts.Count, PageSize, _filter);
                var goodsReceiptslistResponse = await FlurlSapClient.Call<GoodsReceiptListResponse>("api/GoodsReceipt/List", query);

                // A null response leaves _allLoaded unchanged, so a later scroll can retry the
                // same page.
                if (goodsReceiptslistResponse is null)
                {
                    IsBusy = false;
                    return Enumerable.Empty<GoodsReceiptExtDto>();
                }

                // The |= keeps the flag set once any empty or missing page arrives.
                _allLoaded |= goodsReceiptslistResponse.Values is null || goodsReceiptslistResponse.Values.Count == 0;
                collection = _allLoaded
                    ? new InfiniteScrollCollection<GoodsReceiptExtDto>()
                    : new InfiniteScrollCollection<GoodsReceiptExtDto>(_mapper.Map(goodsReceiptslistResponse.Values));
                IsBusy = false;

                return collection;
            },

            OnCanLoadMore = () => !_allLoaded
        };
    }

    protected override async Task RefreshData(OriginEnum origin)
    {
        // A repeat first visit keeps the list that is already loaded.
        if (IsInitialized && origin == OriginEnum.FirstVisit)
        {
            return;
        }
        
        await LoadItems();
    }

    private async Task LoadItems()
    {
        TurnOnActivityIndicator();
        GoodsReceipts.Clear();
        _allLoaded = false;
        await GoodsReceipts.LoadMoreAsync();
    }

    [RelayCommand]
    public void Scan()
    {
        Scanner.Scan();
    }

    protected override async Task ScanReceived(BarcodeResult scan)
    {
        try
        {
            // Split always yields at least one element, so array[0] exists even when the value has
            // no '|'.
            var array = scan.RawValue.Split('|');

            string expression = array[0];
            await PerformSearch(expression);

            // The count is read after the first page has loaded.
            if (GoodsReceipts.Count == 1)
                await ButtonPressed(GoodsReceipts.FirstOrDefault()!);
        }
        catch (Exception ex)
        {
            await Shell.Current.DisplayAlert("Error", ex.Message, "OK");
        }
    }

    [RelayCommand]
    public async Task PerformSearch(string expression)
    {
        // The comparison ignores case, so rescanning the same code does not reload the list.
        if (_filter.Equals(expression, StringComparison.InvariantCultureIgnoreCase))
        {
            return;
        }
        _filter = expression;
        await LoadItems();
    }

    [RelayCommand]
    public async Task ButtonPressed(GoodsReceiptExtDto line)
    {
        TurnOnActivityIndicator();
        await Shell.Current.GoToAsync($"{nameof(GoodsReceiptPage)}?docEntry={line.DocEntry}&objType={line.ObjType}");
    }
}
