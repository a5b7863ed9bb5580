/*
 * Records a return, entered as a negative quantity, against one picklist line. RefreshData reads
 * two preferences and then takes one of two paths. If Selection is empty, it loads the line
 * through LoadHeaderData and sets the layout flags, the button text and the batch or serial list
 * from the management method. Otherwise it replays Selection as a scan. Action saves plain items
 * through the LineCount endpoint and opens edit pages for batch and serial items, while
 * ScanReceived lowers Quantity for plain items and posts counts right away for batch and serial
 * items. Nearly every step reads OrderItem, so it has to be loaded first.
 */
using banditoth.MAUI.Multilanguage.Interfaces;
using CommunityToolkit.Maui.Extensions;
using CommunityToolkit.Maui.Views;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using PrineVia.Core;
using PrineVia.Global;
using Logistics.Helpers;
using Logistics.Interfaces;
using Logistics.Models;
using Logistics.Pages.Popups;
using Logistics.Services;
using Logistics.Pages.General;
using Logistics.Shells;
using Microsoft.Extensions.Caching.Memory;
using System.Collections.ObjectModel;
using System.Net;
using BarcodeResult = BarcodeScanner.Mobile.BarcodeResult;

namespace Logistics.Pages.Picklist;

public partial class PicklistDetailReturnPageModel : BaseViewModel
{
    /// <summary>
    /// Maps API response values to the OrderItem and package DTOs.
    /// </summary>
    private readonly LegacyMapper _mapper;
    /// <summary>
    /// Holds one key per object type and item, so the remarks popup in LoadHeaderData is not shown
    /// again on every reload.
    /// </summary>
    private readonly IMemoryCache _memoryCache;

    /// <summary>
    /// The inverse of the "__hideQuantities" preference, read on each refresh; it decides whether
    /// LoadHeaderData prefills Quantity from the document figures.
    /// </summary>
    [ObservableProperty]
    public partial bool ShowQuantity { get; set; }
    /// <summary>
    /// Starts from a preference, but LoadHeaderData turns it off when the order has no packages.
    /// </summary>
    [ObservableProperty]
    public partial bool ShowPackagingAllocation { get; set; }
    /// <summary>
    /// Defaults to true so the plain layout shows before loading; after RefreshData's switch,
    /// exactly one of the three flags is true.
    /// </summary>
    [ObservableProperty]
    public partial bool ItemClassic { get; set; } = true;
    [ObservableProperty]
    public partial bool ItemBatch { get; set; }
    [ObservableProperty]
    public partial bool ItemSerial { get; set; }

    /// <summary>
    /// 1 when the package picker sits next to the quantity field, 2 when the quantity field takes
    /// the full row.
    /// </summary>
    [ObservableProperty]
    public partial int QuantityColSpan { get; set; } = 1;

    /// <summary>
    /// Nullable; Action accepts only zero, negative values not below OrderedQty, or null, which is
    /// saved as 0.
    /// </summary>
    [ObservableProperty]
    public partial double? Quantity { get; set; }

    /// <summary>
    /// Translated caption chosen by the management method in RefreshData.
    /// </summary>
    [ObservableProperty]
    public partial string ActionButtonDesc { get; set; }
    /// <summary>
    /// Null until the first ItemDetail call returns a response; Action, ScanReceived and the list
    /// loaders read it without a null check, so they rely on that load.
    /// </summary>
    [ObservableProperty]
    public partial PicklistItemDetailExtDto OrderItem { get; set; }

    /// <summary>
    /// Batch lines with their quantities negated by LoadBatchLines.
    /// </summary>
    [ObservableProperty]
    public partial ObservableCollection<PicklistBatchLineDto> PicklistBatchLines { get; set; }
    [ObservableProperty]
    public partial ObservableCollection<PicklistSerialLineDto> PicklistSerialLines { get; set; }
    /// <summary>
    /// Filled once by LoadPackages and left as is while it has entries.
    /// </summary>
    [ObservableProperty]
    public partial ObservableCollection<OrderPackageExtDto> Packages { get; set; }
    /// <summary>
    /// Its PackageNum goes into LineCount commands and detail links; when it is null, the scan
    /// commands use 0 and the detail links use -1.
    /// </summary>
    [ObservableProperty]
    public partial OrderPackageExtDto SelectedPackage { get; set; }

    /// <summary>
    /// Besides Selection and MeasureUnitCode, these values are not assigned in this class; they
    /// form the ItemDetail query in LoadHeaderData.
    /// </summary>
    public int DocEntry { get; internal set; }
    public SapObjectTypeEnum SapObjectType { get; internal set; }
    public string ItemCode { get; internal set; }
    public int PosNumber { get; internal set; }
    /// <summary>
    /// Copied onto OrderItem after every load; it decides how the default Quantity is worked out.
    /// </summary>
    public PickMode PickMode { get; internal set; }
    /// <summary>
    /// Sent with the ItemDetail query; when it is not empty and quantities are hidden, the default
    /// Quantity becomes 1.
    /// </summary>
    public string RawBarcode { get; internal set; }
    /// <summary>
    /// Can be filled from OrderItem by the batch branch of Action.
    /// </summary>
    public string MeasureUnitCode { get; internal set; }
    public int PicklistEntry { get; internal set; }
    /// <summary>
    /// When it is not empty, RefreshData treats it as scanned input instead of doing a normal load;
    /// ScanReceived clears it after a run that does not throw.
    /// </summary>
    public string Selection { get; internal set; }
    /// <summary>
    /// Constructor the dependency injections and create a model pre-fills
    /// </summary>
    /// <param name="flurlClientBrabevo"></param>
    /// <param name="flurlClientSap"></param>
    /// <param name="mapper"></param>
    /// <param name="barcodeService"></param>
    public PicklistDetailReturnPageModel(
        FlurlBrabevoClient flurlClientBrabevo,
        FlurlSapClient flurlClientSap,
        LegacyMapper mapper,
        IMemoryCache memoryCache,
        ITranslator translator,
        IBarcodeService barcodeService)
        :base(flurlClientBrabevo, flurlClientSap, translator, barcodeService)
    {
        _mapper = mapper;
        _memoryCache = memoryCache;
    }

    /// <summary>
    /// Collecting the missing datas by queries
    /// </summary>
    /// <returns></returns>
    protected override async Task RefreshData(OriginEnum origin)
    {
        // Read on every refresh, so changed settings take effect when the page is shown again.
        ShowQuantity = !Preferences.Get("__hideQuantities", false);
        ShowPackagingAllocation = Preferences.Get("__packagingItemAllocation", false);

        // Fills the header data from page request parameters
        if (string.IsNullOrEmpty(Selection))
        {
            // Loads the line first, because the switch and the list loaders all read OrderItem.
            await LoadHeaderData();

            // Reached only when no ItemDetail response has ever been mapped; the flags and caption
            // keep their earlier values.
            if (OrderItem == null)
            {
                return;
            }

            switch (OrderItem.ManagementMethod)
            {
                case ManagementMethodEnum.Batch:
                    ItemClassic = false;
                    ItemBatch = true;
                    ItemSerial = false;
                    ActionButtonDesc = Translator.GetTranslation("AddBatch");
                    // The batch list depends on the OrderItem keys that were just loaded.
                    await LoadBatchLines();
                    break;
                case ManagementMethodEnum.Serial:
                    ItemClassic = false;
                    ItemBatch = false;
                    ItemSerial = true;
                    ActionButtonDesc = Translator.GetTranslation("AddSerial");
                    await LoadSerialLines();
                    break;
                default:
                    ItemClassic = true;
                    ItemBatch = false;
                    ItemSerial = false;
                    ActionButtonDesc = Translator.GetTranslation("Save");
                    break;
            }
            return;
        }

        // This path skips LoadHeaderData and uses the OrderItem from an earlier load; the
        // Selection string may hold several codes joined by '|', and ScanReceived splits them.
        await ScanReceived(new BarcodeResult
        {
            BarcodeFormat = BarcodeScanner.Mobile.BarcodeFormats.All_1D,
            BarcodeType = BarcodeScanner.Mobile.BarcodeTypes.Ean13,
            RawValue = Selection
        });
    }

    /// <summary>
    /// Item detail
    /// </summary>
    /// <returns></returns>
    [RelayCommand]
    public async Task Info()
    {
        await Shell.Current.GoToEncodedAsync($"StockInfoItemDetailPage?code={ItemCode}");
    }
    /// <summary>
    /// Start scanning
    /// </summary>
    [RelayCommand]
    public void Scan()
    {
        Scanner.Scan();
    }

    /// <summary>
    /// Save the content depending on management method
    /// </summary>
    /// <returns></returns>
    [RelayCommand]
    public async Task Action()
    {
        // Plain items are validated and saved here; batch and serial items are handed to their
        // edit pages.
        switch (OrderItem.ManagementMethod)
        {
            case ManagementMethodEnum.None:
                // For an inventory item in full-quantity mode, zero means resetting the line, so
                // the user must confirm; on cancel, IsBusy is cleared and nothing is saved.
                if (OrderItem?.InvntItem == "Y" && PickMode == PickMode.FullQuantity && Quantity == 0)
                {
                    var resetQuantity = await AppShell.Current.DisplayAlert(Translator.GetTranslation("ResetItem"), string.Format(Translator.GetTranslation("ResetItemDesc"), OrderItem.ItemCode), Translator.GetTranslation("Continue"), Translator.GetTranslation("Cancel"));
                    if (!resetQuantity)
                    {
                        IsBusy = false;
                        return;
                    }
                }

                // Returns are stored as negative numbers, so a positive entry such as 3 is
                // refused.
                if (Quantity > 0)
                {
                    await AppShell.Current.DisplayAlert(Translator.GetTranslation("SaveCancelled"), string.Format(Translator.GetTranslation("GoodsReturnMustBeNegative"), OrderItem.OrderedQty), Translator.GetTranslation("Cancel"));
                    return;
                }

                // The entry must not fall below OrderedQty: with OrderedQty -5, -6 is refused
                // while -5 through 0 pass; a null Quantity passes both checks because comparisons
                // with null are false.
                if (Quantity < OrderItem.OrderedQty)
                {
                    await AppShell.Current.DisplayAlert(Translator.GetTranslation("SaveCancelled"), string.Format(Translator.GetTranslation("EntryFallsShortOfQuantity"), OrderItem.OrderedQty), Translator.GetTranslation("Cancel"));
                    return;
                }

                // Save the quantity from field.
                try
                {
                    // The -1 and empty-string arguments fill the slots this save does not use; the
                    // pick mode comes from OrderItem, which LoadHeaderData sets to the page's
                    // PickMode.
                    var command = PicklistLineCountCommand.Create(OrderItem.ItemCode, Quantity.GetValueOrDefault(), OrderItem.PickMode, OrderItem.PosNumber, OrderItem.DocEntry, OrderItem.ObjType, -1, -1, OrderItem.DraftPosNumber, OrderItem.DraftEntry, MeasureUnitCode, -1, "", OrderItem.PicklistEntry);
                    // With no package selected, the command keeps whatever PackageNum Create
                    // assigned.
                    if (SelectedPackage != null)
                    {
                        command.PackageNum = SelectedPackage.PackageNum;
                    }
                    var response = await FlurlSapClient.Call<PicklistLineCountResponse>("api/Picklist/LineCount", command);

                    // The page closes only on an OK status; any other status leaves the user on
                    // the page with no message.
                    if (response?.ResponseStatus == HttpStatusCode.OK)
                    {
                        await Shell.Current.GoToAsync("..", true);
                    }

                }
                catch (Exception ex)
                {
                    // Logs the error and rethrows it to the caller.
                    Console.WriteLine(ex);
                    throw;
                }
                break;
            case ManagementMethodEnum.Batch:
                // Fills the unit from the line when none came in, so the batch edit page always
                // receives one; the serial branch passes MeasureUnitCode as it is.
                if (string.IsNullOrEmpty(MeasureUnitCode))
                {
                    MeasureUnitCode = OrderItem.MeasureUnitCode;
                }
                // Passes the current Quantity and isReturn=true, so the edit page can book the
                // batch as a return.
                await Shell.Current.GoToEncodedAsync($"{nameof(BatchNumberEditPage)}?itemcode={ItemCode}&pos={OrderItem.PosNumber}&docEntry={OrderItem.DocEntry}&objType={SapObjectType}&qty={Quantity}&draftPosNumber={OrderItem.DraftPosNumber}&draftEntry={OrderItem.DraftEntry}&warehouse={OrderItem.Warehouse}&isReturn=true&measureUnitCode={MeasureUnitCode}");

                break;
            case ManagementMethodEnum.Serial:
                await Shell.Current.GoToEncodedAsync($"{nameof(SerialNumberEditPage)}?itemcode={ItemCode}&pos={OrderItem.PosNumber}&docEntry={OrderItem.DocEntry}&objType={SapObjectType}&draftPosNumber={OrderItem.DraftPosNumber}&draftEntry={OrderItem.DraftEntry}&warehouse={OrderItem.Warehouse}&isReturn=true&measureUnitCode={MeasureUnitCode}");
                break;
        }
    }

    /// <summary>
    /// Scanned event
    /// </summary>
    /// <param name="scans"></param>
    protected override async Task ScanReceived(BarcodeResult scans)
    {
        try
        {
            // One scan may carry several codes separated by '|'; each one is handled in turn
            // against the same line.
            var inputs = scans.RawValue.Split('|');

            foreach (var input in inputs)
            {
                // Each piece is analyzed by GS1 on its own; the GetRawScan and GetScan calls that
                // follow read from that analysis.
                GS1.AnalyzeScan(new BarcodeResult
                {
                    BarcodeFormat = BarcodeScanner.Mobile.BarcodeFormats.All_1D,
                    BarcodeType = BarcodeScanner.Mobile.BarcodeTypes.Ean13,
                    RawValue = input
                });
                var rawBarcode = GS1.GetRawScan();

                switch (OrderItem.ManagementMethod)
                {
                    case ManagementMethodEnum.None:
                        {
                            // Barcodes with GS1 logic should always be parsed to find the pure article number
                            var parsedBarcode = OrderItem.GS1Relevance == "Y" ? GS1.GetScan("01|241") : null;

                            // Tries the raw code first and then, once, the parsed code; the loop
                            // ends when a lookup returns an item code or no different code is left
                            // to try.
                            while (true)
                            {
                                var searchQuery = ItemSearchScanQuery.Create(rawBarcode, SapObjectType, OrderItem.DocEntry, true);
                                var searchItems = await FlurlSapClient.Call<ItemSearchScanResponse>("api/Item/ItemSearchScan", searchQuery);

                                if (searchItems != null && searchItems.Value.HasValue())
                                {
                                    // Only a hit on this line's item counts; each one lowers
                                    // Quantity by one from 0 when empty, e.g. null becomes -1 and
                                    // -1 becomes -2. A hit on another item ends the loop with no
                                    // change.
                                    if (searchItems.Value.Equals(OrderItem.itemCode))
                                    {
                                        Quantity = (Quantity ?? 0) - 1;
                                    }
                                    break;
                                }

                                // Try the parsed barcode
                                if (parsedBarcode.HasValue() && parsedBarcode != rawBarcode)
                                {
                                    rawBarcode = parsedBarcode;
                                    continue;
                                }

                                // An unknown code is ignored here without any message.
                                break;
                            }
                        }
                        break;
                    case ManagementMethodEnum.Batch:
                        {
                            // Barcodes with GS1 logic should always be parsed to find the batch number
                            var parsedBarcode = OrderItem.GS1Relevance == "Y" ? GS1.GetScan("10", rawBarcode) : null;


                            // Like the plain branch, this tries the raw code and then, at most
                            // once, the parsed batch number.
                            while (true)
                            {
                                // The value under identifier 37 in the scan, or 0 when it is
                                // absent, is the first suggestion.
                                var suggestQty = GS1.GetScan("37", 0);

                                var itemBatchQuery = ItemByBatchQuery.Create(ItemCode, rawBarcode, false, false, OrderItem.Warehouse, OrderItem.MeasureUnitCode, true);
                                var itemBatchResponse = await FlurlSapClient.Call<ItemBatchResponse>("api/Item/ItemByBatch", itemBatchQuery, true);

                                if (itemBatchResponse != null && !string.IsNullOrEmpty(itemBatchResponse.Value?.BatchNumber))
                                {
                                    // With no quantity in the scan, the batch's available quantity
                                    // is suggested instead.
                                    if (suggestQty == 0)
                                    {
                                        suggestQty = itemBatchResponse.Value.AvailableQuantity;
                                    }

                                    // The suggestion is capped at what is still open: available
                                    // 10, line quantity 8 and counted 5 give 3. If either figure
                                    // is null, no cap is applied.
                                    var restDoc = OrderItem.Quantity - OrderItem.CountedQty;
                                    if (suggestQty > restDoc)
                                    {
                                        suggestQty = restDoc.Value;
                                    }

                                    // Prompts for the amount with a numeric keyboard, at most four
                                    // characters, prefilled with the suggestion.
                                    var getQty = await AppShell.Current.DisplayPromptAsync(rawBarcode ?? "", Translator.GetTranslation("HowManyLots"), "OK", "Cancel", null, 4, Keyboard.Numeric, $"{suggestQty}");
                                    // Cancelling or leaving the field empty posts nothing and ends
                                    // the loop.
                                    if (!string.IsNullOrEmpty(getQty))
                                    {
                                        // "0" is refused. Any other text goes to double.Parse,
                                        // which throws on non-numeric input; the outer catch then
                                        // shows the message.
                                        if (getQty == "0")
                                        {
                                            await AppShell.Current.DisplayAlert(Translator.GetTranslation("InvalidQuantity"), Translator.GetTranslation("InvalidQuantityDesc"), "OK");
                                        }
                                        else
                                        {
                                            // Batch counts are posted as Oversupply with the
                                            // entered amount, with the batch code in
                                            // SerialBatchNum and package 0 when none is selected.
                                            var command = PicklistLineCountCommand.Create(OrderItem.ItemCode, double.Parse(getQty), PickMode.Oversupply, OrderItem.PosNumber, OrderItem.DocEntry, OrderItem.ObjType, -1, -1, OrderItem.DraftPosNumber, OrderItem.DraftEntry, OrderItem.MeasureUnitCode, picklistEntry: OrderItem.PicklistEntry);
                                            command.PackageNum = SelectedPackage == null ? 0 : SelectedPackage.PackageNum;
                                            command.SerialBatchNum = rawBarcode;

                                            await FlurlSapClient.Call<PicklistLineCountResponse>("api/Picklist/LineCount", command);
                                            // Reloads the line, so the open amount for the next
                                            // piece in the same scan uses the new counted figure.
                                            await LoadHeaderData();
                                        }
                                    }
                                    break;
                                }


                                // Falls back to the GS1 batch number when it differs from the code
                                // already tried.
                                if (!string.IsNullOrEmpty(parsedBarcode) && parsedBarcode != rawBarcode)
                                {
                                    rawBarcode = parsedBarcode;
                                    continue;
                                }

                                // Can't bind this barcode to an item
                                await AppShell.Current.DisplayAlert(Translator.GetTranslation("UnknownBatchNumber"), string.Format(Translator.GetTranslation("UnknownBatchNumberDesc"), rawBarcode), "OK");
                                break;
                            }
                        }
                        break;
                    case ManagementMethodEnum.Serial:
                        {
                            // The serial number is parsed from identifier 21 or 240 when the item
                            // is GS1-relevant.
                            var parsedBarcode = OrderItem.GS1Relevance == "Y" ? GS1.GetScan("21|240", rawBarcode) : null;

                            while (true)
                            {
                                var itemSerialQuery = ItemBySerialQuery.Create(ItemCode, rawBarcode, false, false, true, -1, 0);
                                var itemSerialResponse = await FlurlSapClient.Call<ItemSerialResponse>("api/Item/ItemBySerial", itemSerialQuery, true);

                                if (itemSerialResponse != null && !string.IsNullOrEmpty(itemSerialResponse.Value?.SerialNumber))
                                {
                                    // Each recognized serial counts as exactly one unit, posted as
                                    // Oversupply.
                                    var command = PicklistLineCountCommand.Create(OrderItem.ItemCode, 1, PickMode.Oversupply, OrderItem.PosNumber, OrderItem.DocEntry, OrderItem.ObjType, -1, -1, OrderItem.DraftPosNumber, OrderItem.DraftEntry, OrderItem.MeasureUnitCode, picklistEntry: OrderItem.PicklistEntry);
                                    command.PackageNum = SelectedPackage == null ? 0 : SelectedPackage.PackageNum;
                                    command.SerialBatchNum = rawBarcode;
                                    await FlurlSapClient.Call<PicklistLineCountResponse>("api/Picklist/LineCount", command);
                                    // Reloads the line after each posted serial, before the next
                                    // piece is handled.
                                    await LoadHeaderData();
                                    break;
                                }


                                // Falls back to the GS1 serial number when it differs from the
                                // code already tried.
                                if (!string.IsNullOrEmpty(parsedBarcode) && parsedBarcode != rawBarcode)
                                {
                                    rawBarcode = parsedBarcode;
                                    continue;
                                }

                                // Can't bind this barcode to an item
                                await AppShell.Current.DisplayAlert(Translator.GetTranslation("UnknownSerialNumber"), string.Format(Translator.GetTranslation("UnknownSerialNumberDesc"), rawBarcode), "OK");
                                break;
                            }
                        }
                        break;
                }
            }

            // After all pieces are done, the matching list is refreshed and the line is reloaded,
            // so totals reflect every posted count.
            if (OrderItem.ManagementMethod == ManagementMethodEnum.Batch)
            {
                await LoadBatchLines();
            }

            if (OrderItem.ManagementMethod == ManagementMethodEnum.Serial)
            {
                await LoadSerialLines();
            }

            if (OrderItem.ManagementMethod != ManagementMethodEnum.None)
            {
                await LoadHeaderData();
            }

            // Cleared so the next RefreshData does a normal load instead of replaying this scan.
            Selection = null;
        }
        catch (Exception ex)
        {
            // Any failure, such as a null OrderItem or a parse error, shows up as an alert, and
            // Selection stays set.
            await AppShell.Current.DisplayAlert("Error", ex.Message, "OK");
        }
    }

    /// <summary>
    /// Fetches the line, maps it into OrderItem, loads packages, chooses the package layout and
    /// selection, sets the default Quantity and may show the pick remarks.
    /// </summary>
    private async Task LoadHeaderData()
    {
        // Fills the header data
        var query = PicklistItemDetailQuery.Create(ItemCode, PosNumber, DocEntry, GoodsReceiptsMode.OpenGoodsReceipts, SapObjectType, RawBarcode, PicklistEntry);

        var response = await FlurlSapClient.Call<PicklistItemDetailResponse>("api/Picklist/ItemDetail", query, true);

        // With no response, the previous OrderItem and all derived values stay unchanged.
        if (response == null)
        {
            return;
        }

        // Raw map
        OrderItem = _mapper.Map(response.Value);
        // The page's PickMode replaces the mapped value, and Action later sends it.
        OrderItem.PickMode = PickMode;
        // Null becomes an empty string, so later links and commands get an empty unit instead of
        // null.
        OrderItem.MeasureUnitCode ??= "";

        await LoadPackages();

        // The package picker is shown only when the preference is on and the order has at least
        // one package.
        if (ShowPackagingAllocation && Packages?.Count > 0)
        {
            QuantityColSpan = 1;

            await Task.Delay(250);

            // Prefers the package already stored on the line and falls back to the last package in
            // the list.
            var selectedPackage = Packages?.FirstOrDefault(w => w.PackageNum == OrderItem.PackageNum) ?? Packages?.LastOrDefault();
            SelectedPackage = selectedPackage;
        }
        else
        {
            QuantityColSpan = 2;
            // Hides the picker for this load only; the next RefreshData reads the preference
            // again.
            ShowPackagingAllocation = false;
        }

        if (ShowQuantity)
        {
            // In Oversupply mode, the default is what is still open, limited by stock: OnHand 4,
            // Quantity 10 and counted 1 give 3, while OnHand 20 gives 9. A null operand makes the
            // result 0.
            if (OrderItem.PickMode == PickMode.Oversupply)
            {
                if (OrderItem.OnHand < OrderItem.Quantity)
                {
                    Quantity = (OrderItem.OnHand - OrderItem.CountedQty) ?? 0;
                }
                else
                {
                    Quantity = (OrderItem.Quantity - OrderItem.CountedQty) ?? 0;
                }
            }
            else
            {
                // Other modes show the counted quantity, or the full line quantity when nothing
                // has been counted.
                Quantity = OrderItem.CountedQty ?? OrderItem.Quantity;
            }
        }
        else
        {
            // With quantities hidden, the default is 1 only when the page was opened from a
            // barcode, and empty otherwise.
            var countedOrOne = !string.IsNullOrEmpty(RawBarcode) ? (double?)1d : null;
            if (OrderItem.PickMode == PickMode.Oversupply)
            {
                Quantity = countedOrOne;
            }
            else
            {
                // Outside Oversupply mode, an existing counted quantity takes precedence over that
                // default.
                Quantity = OrderItem.CountedQty ?? countedOrOne;
            }
        }

        if (!string.IsNullOrEmpty(OrderItem.PickRemarks))
        {
            // The key covers the object type and item, so each item's remarks are throttled
            // separately.
            var cacheId = $"K-{SapObjectType}-{OrderItem.ItemCode}";
            if (!_memoryCache.TryGetValue(cacheId, out DateTime lastShown))
            {
                // Sliding expiration means the popup returns only after three minutes with no load
                // of the same item, because each TryGetValue renews the entry.
                var cacheEntryOptions = new MemoryCacheEntryOptions().SetSlidingExpiration(TimeSpan.FromMinutes(3));
                _memoryCache.Set(cacheId, lastShown, cacheEntryOptions);
                var popup = new PopupPage(Translator.GetTranslation("Information"), Translator.GetTranslation("PickingItemHint"), OrderItem.PickRemarks, Translator.GetTranslation("OK"), null, PopupPage.ColorStyleEnum.LornedexBlue);
                // Waits for the popup to close before the load finishes.
                await Application.Current.MainPage.ShowPopupAsync<PopupResultEnum>(popup);
            }
        }
    }
    private async Task LoadPackages()
    {
        // Uses keys from OrderItem, so it must run after the mapping in LoadHeaderData.
        var query = PicklistPackageListQuery.Create(OrderItem.DocEntry, OrderItem.ObjType, OrderItem.DraftEntry);

        var response = await FlurlSapClient.Call<PicklistPackageListResponse>("api/Picklist/PackageList", query, true);

        if (response == null)
        {
            return;
        }

        // Fills the collection only when it is empty; later loads keep the existing list and the
        // selection bound to it.
        if (Packages == null || Packages.Count == 0)
        {
            Packages = new ObservableCollection<OrderPackageExtDto>(_mapper.Map(response.Values));
        }

    }

    /// <summary>
    /// Collect batch lines by quieries
    /// </summary>
    private async Task LoadBatchLines()
    {
        var query = PicklistBatchLinesQuery.Create(OrderItem.PosNumber, OrderItem.DocEntry, OrderItem.ObjType, true, OrderItem.DraftPosNumber, OrderItem.DraftEntry, OrderItem.MeasureUnitCode, OrderItem.PicklistEntry);
        var response = await FlurlSapClient.Call<PicklistBatchLinesResponse>("api/Picklist/BatchLines", query, true);
        // Negates each quantity, e.g. 5 becomes -5. BatchButtonPressed passes this negated value
        // on as qty.
        response?.Values.ForEach(value => value.Quantity = -value.Quantity);
        // A missing response produces an empty list instead of null, so the view always has a
        // collection.
        PicklistBatchLines = response == null ? new ObservableCollection<PicklistBatchLineDto>() : new ObservableCollection<PicklistBatchLineDto>(response.Values);
    }

    /// <summary>
    /// Collect serial lines by quieries
    /// </summary>
    private async Task LoadSerialLines()
    {
        var query = PicklistSerialLinesQuery.Create(OrderItem.PosNumber, OrderItem.DocEntry, OrderItem.ObjType, false, OrderItem.DraftPosNumber, OrderItem.DraftEntry, OrderItem.PicklistEntry);
        var response = await FlurlSapClient.Call<PicklistSerialLinesResponse>("api/Picklist/SerialLines", query, true);
        // A missing response produces an empty list instead of null.
        PicklistSerialLines = response == null ? new ObservableCollection<PicklistSerialLineDto>() : new ObservableCollection<PicklistSerialLineDto>(response.Values);
    }

    /// <summary>
    /// Opens the batch detail page as removable, with the line keys, the shown quantity, the return
    /// flag and -1 as the package when none is selected.
    /// </summary>
    [RelayCommand]
    public async Task BatchButtonPressed(PicklistBatchLineDto batch)
    {
        await Shell.Current.GoToEncodedAsync($"{nameof(BatchNumberDetailPage)}?itemcode={OrderItem.ItemCode}&code={batch.BatchNumber}&pos={OrderItem.PosNumber}&docEntry={OrderItem.DocEntry}&draftPosNumber={OrderItem.DraftPosNumber}&draftEntry={OrderItem.DraftEntry}&objType={SapObjectType}&removeable=true&qty={batch.Quantity}&picklistEntry={OrderItem.PicklistEntry}&packageNum={SelectedPackage?.PackageNum ?? -1}&isReturn=true");
    }

    /// <summary>
    /// Opens the serial detail page for the tapped serial, with the same line keys, removable and
    /// return flags, and package fallback as the batch command.
    /// </summary>
    [RelayCommand]
    public async Task SerialButtonPressed(PicklistSerialLineDto serial)
    {
        await Shell.Current.GoToEncodedAsync($"{nameof(SerialNumberDetailPage)}?itemcode={OrderItem.ItemCode}&code={serial.SerialNumber}&pos={OrderItem.PosNumber}&docEntry={OrderItem.DocEntry}&draftPosNumber={OrderItem.DraftPosNumber}&draftEntry={OrderItem.DraftEntry}&objType={SapObjectType}&removeable=true&picklistEntry={OrderItem.PicklistEntry}&packageNum={SelectedPackage?.PackageNum ?? -1}&isReturn=true");
    }
}
