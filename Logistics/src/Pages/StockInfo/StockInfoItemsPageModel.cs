/*
 * Backs a stock-information page with a search list and a barcode scanner. Searches load up to 50
 * items from the SAP item search, map them, and group neighbouring items by group code into the
 * bound Items collection. A scan is looked up as raw text first, then as a GS1-parsed value. A
 * match opens a batch, serial or item detail page; a miss offers to add the barcode.
 */
using System.Collections.ObjectModel;
using banditoth.MAUI.Multilanguage.Interfaces;
using BarcodeScanner.Mobile;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using PrineVia.Core;
using Logistics.Helpers;
using Logistics.Interfaces;
using Logistics.Models;
using Logistics.Pages.General;
using Logistics.Services;

namespace Logistics.Pages.StockInfo;

public partial class StockInfoItemsPageModel : BaseViewModel
{
    /// <summary>
    /// Holds the last search expression. PerformSearch compares against it to skip repeat searches,
    /// and LoadItemsAndTransform sends it as the query text.
    /// </summary>
    private string _filter = String.Empty;
    readonly LegacyMapper _mapper;

    [ObservableProperty]
    public ObservableCollection<ItemListGroupExtDto> items;

    public StockInfoItemsPageModel(FlurlBrabevoClient flurlClientBrabevo, FlurlSapClient flurlClientSap,
        LegacyMapper mapper, ITranslator translator, IBarcodeService barcodeService) :
        base(flurlClientBrabevo, flurlClientSap, translator, barcodeService)
    {
        _mapper = mapper;
    }

    /// <summary>
    /// Loads nothing and reports success, so the list fills only through PerformSearch.
    /// </summary>
    protected override async Task<bool> RefreshData(OriginEnum origin)
    {
        return true;
    }

    [RelayCommand]
    public void Scan()
    {
        Scanner.Scan();
    }

    //Overrides the ScanReceived to process the barcode. The raw scan is looked up first, then the parsed GS1 value.
    protected override async Task ScanReceived(BarcodeResult scan)
    {
        try
        {
            GS1.AnalyzeScan(scan);
            string rawBarcode = GS1.GetRawScan();
            // Parsed value for the pipe-separated identifier list; it may be empty or equal to the
            // raw scan.
            string parsedBarcode = GS1.GetScan("01|241|21|240");
            ItemSearchResponse result;

            // Runs at most two lookups. After switching to the parsed value, parsedBarcode equals
            // rawBarcode, so a second miss ends at the alert.
            while (true)
            {
                // Asks for one item in scanner mode; SuppressNotFound is set on the query for this
                // lookup.
                var query = ItemSearchQuery.Create(0, 1, "scanner", rawBarcode, "", "");
                query.SuppressNotFound = true;
                result = await FlurlSapClient.Call<ItemSearchResponse>("api/Item/ItemSearch", query, false, true);

                if (result?.Items.FirstOrDefault() != null)
                {
                    break; // Found an item
                }
                // For example, a raw scan with a parsed value that also finds nothing takes this
                // branch on the second pass, because the two strings are now equal.
                if (string.IsNullOrEmpty(parsedBarcode) || parsedBarcode == rawBarcode)
                {
                    bool isOK = await Shell.Current.DisplayAlert(Translator.GetTranslation("UnknownBarcode"),
                        String.Format(Translator.GetTranslation("UnknownBarcodeLookupOrAddItem"), rawBarcode),
                        Translator.GetTranslation("Adding"), Translator.GetTranslation("OK"));
                    // The first button, "Adding", returns true and opens BarcodeAddPage with the
                    // last code tried; "OK" just closes the alert.
                    if (!isOK) return;
                    await Shell.Current.GoToEncodedAsync($"{nameof(BarcodeAddPage)}?code={rawBarcode}");
                    return;
                }
                else
                {
                    rawBarcode = parsedBarcode; // Switch the string to find the BatchNumber
                }
            }

            TurnOnActivityIndicator();
            //open ItemDetail
            var item = result.Items.First();
            // rawBarcode now holds whichever value matched, so detail pages get the string that
            // found the item.
            if (item.OpenSerialBatchDetail)
            {
                if (item.ManagementMethod == ManagementMethodEnum.Batch)
                {
                    await Shell.Current.GoToEncodedAsync($"{nameof(BatchNumberDetailPage)}?itemcode={item.ItemCode}&code={rawBarcode}");
                }
                else
                {
                    await Shell.Current.GoToEncodedAsync($"{nameof(SerialNumberDetailPage)}?itemcode={item.ItemCode}&code={rawBarcode}");
                }
            }
            else
            {
                await Shell.Current.GoToEncodedAsync($"{nameof(StockInfoItemDetailPage)}?code={item.ItemCode}");
            }
        }
        catch (Exception exception)
        {
            TurnOffActivityIndicator();
            await Shell.Current.DisplayAlert("Error", exception.Message, "OK");
        }
    }

    [RelayCommand]
    public async Task PerformSearch(string expression)
    {
        if (_filter == null) _filter = string.Empty;

        if (_filter.Equals(expression, StringComparison.InvariantCultureIgnoreCase))
            return;
        _filter = expression;

        await LoadItems();
    }

    private async Task LoadItems()
    {
        TurnOnActivityIndicator();
        Items = await LoadItemsAndTransform();
    }

    private async Task<ObservableCollection<ItemListGroupExtDto>> LoadItemsAndTransform()
    {
        var query = ItemSearchQuery.Create(0, 50, "fulltext", _filter, "", "");

        var result = await FlurlSapClient.Call<ItemSearchResponse>("api/Item/ItemSearch", query, true, true);

        if (result == null)
        {
            TurnOffActivityIndicator();
            return new ObservableCollection<ItemListGroupExtDto>();
        }

        var mappedItems = _mapper.Map(result.Items);

        var transformedItems = new List<ItemListGroupExtDto>();
        string itemsGroupCode = string.Empty;
        ItemListGroupExtDto itemsGroup = null;
        // Groups only neighbouring items with the same code, so codes A, A, B, A give three
        // groups: A(2), B(1), A(1).
        foreach (ItemListExtDto item in mappedItems)
        {
            if(itemsGroup == null || item.ItmsGrpCod != itemsGroupCode)
            {
                if (itemsGroup != null)
                {
                    transformedItems.Add(itemsGroup);
                }

                // Items with no group code get a fixed label instead of the formatted group name.
                var itmsGrpName = (string.IsNullOrEmpty(item.ItmsGrpCod) ? "Keine Artikelgruppe definiert" : item.ItmsGrpFormated);
                itemsGroup = new ItemListGroupExtDto(itmsGrpName, new List<ItemListExtDto>());
                itemsGroupCode = item.ItmsGrpCod;
            }
            itemsGroup.Add(item);
        }

        // Adds the last open group; an empty result list gives an empty collection.
        if(itemsGroup != null)
        {
            transformedItems.Add(itemsGroup);
        }

        TurnOffActivityIndicator();
        return new ObservableCollection<ItemListGroupExtDto>(transformedItems);
    }

    [RelayCommand]
    public async Task ButtonPressed(string itemCode)
    {
        // Switches the indicator on before navigating; this method never switches it off.
        TurnOnActivityIndicator();
        await Shell.Current.GoToEncodedAsync($"{nameof(StockInfoItemDetailPage)}?code={itemCode}");
    }
}
