/*
 * Runs the detail screen for one picklist line: it loads the line from the backend through
 * FlurlSapClient, pre-fills a quantity and records picked amounts for classic, batch and serial
 * items. RefreshData either loads the line and sets the view flags for its management method, or
 * replays a pending Selection as if it were scanned. ScanReceived parses each GS1 barcode,
 * resolves it against the backend with a fallback code, posts LineCount requests and reloads the
 * line. Action saves a typed classic quantity or opens the batch or serial search page. OrderItem,
 * Quantity, SelectedPackage and MeasureUnitCode are shared by all of these paths, and most of them
 * need OrderItem already loaded.
 */
using System.Collections.ObjectModel;
using banditoth.MAUI.Multilanguage.Interfaces;
using BarcodeScanner.Mobile;
using CommunityToolkit.Maui.Extensions;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using PrineVia.Core;
using PrineVia.Global;
using Logistics.Helpers;
using Logistics.Interfaces;
using Logistics.Models;
using Logistics.Pages.Popups;
using Logistics.Services;
using Microsoft.Extensions.Caching.Memory;
using UraniumUI.Dialogs;
using PopupPage = Logistics.Pages.Popups.PopupPage;

namespace Logistics.Pages.Picklist;

public partial class PicklistDetailPageModel : BaseViewModel
{
    private readonly LegacyMapper _mapper;
    private readonly IMemoryCache _memoryCache;
    private readonly MeasureUnitSelectionService _measureUnitSelectionService;
    /// <summary>
    /// Re-read from preferences on every RefreshData. UpdateUnitOfMeasureSelectionEnabled checks it
    /// before it changes the selection flag.
    /// </summary>
    private bool _switchUnitOfMeasurePermitted;

    /// <summary>
    /// Units offered for OrderItem. LoadHeaderData replaces the list on each load, and
    /// MeasureUnitChangePressed hands it to the selection service.
    /// </summary>
    private List<ItemMeasureUnitDto> _measureUnits = new();

    /// <summary>
    /// These [ObservableProperty] fields generate the bindable properties the code uses
    /// (ShowQuantity, Quantity, OrderItem and so on). Code must set the generated properties, not
    /// the fields, or the view gets no change notification.
    /// </summary>
    [ObservableProperty] public bool showQuantity;
    [ObservableProperty] public bool showPackagingAllocation;
    /// <summary>
    /// 1 when the package picker shares the row with the quantity, 2 when the quantity takes the
    /// whole row.
    /// </summary>
    [ObservableProperty] public int quantityColSpan = 1;

    /// <summary>
    /// RefreshData sets ItemClassic, ItemBatch and ItemSerial together so that exactly one of them
    /// is true.
    /// </summary>
    [ObservableProperty] public bool itemClassic = true;
    [ObservableProperty] public bool itemBatch;
    [ObservableProperty] public bool itemSerial;
    [ObservableProperty] public double? quantity;
    [ObservableProperty] public string actionButtonDesc;

    [ObservableProperty] public PicklistItemDetailExtDto orderItem;
    [ObservableProperty] public ObservableCollection<PicklistBatchLineDto>? picklistBatchLines;
    [ObservableProperty] public ObservableCollection<PicklistSerialLineDto>? picklistSerialLines;
    [ObservableProperty] public ObservableCollection<OrderPackageExtDto>? packages;
    [ObservableProperty] public OrderPackageExtDto? selectedPackage;
    [ObservableProperty] public bool shouldScroll;
    [ObservableProperty] public bool unitOfMeasureSelectionEnabled;
    public IDialogService DialogService { get; }

    /// <summary>
    /// These values identify the line. They feed the detail, batch and serial queries and the
    /// navigation routes.
    /// </summary>
    public int DocEntry { get; internal set; }
    public SapObjectTypeEnum SapObjectType { get; internal set; }
    public string ItemCode { get; internal set; }
    public int PosNumber { get; internal set; }
    public PickMode PickMode { get; internal set; }
    public string RawBarcode { get; internal set; }
    public string MeasureUnitCode { get; internal set; }
    public int PicklistEntry { get; internal set; }
    /// <summary>
    /// When this is non-empty, RefreshData treats it as a scanned barcode instead of loading the
    /// line. ScanReceived clears it after a successful pass.
    /// </summary>
    public string Selection { get; internal set; }

    public PicklistDetailPageModel(
        FlurlBrabevoClient flurlClientBrabevo,
        FlurlSapClient flurlClientSap,
        LegacyMapper mapper,
        IMemoryCache memoryCache,
        ITranslator translator,
        IBarcodeService barcodeService,
        IDialogService dialogService
    )
        : base(flurlClientBrabevo, flurlClientSap, translator, barcodeService)
    {
        _mapper = mapper;
        _memoryCache = memoryCache;
        // The service gets ShowUnitSelectionPopup as a callback, so its unit choice is shown
        // through this page's DialogService.
        _measureUnitSelectionService = new MeasureUnitSelectionService(flurlClientSap, ShowUnitSelectionPopup);

        DialogService = dialogService;
    }

    protected override async Task RefreshData(OriginEnum origin)
    {
        // The three preferences are read on each refresh, so a changed setting applies the next
        // time the page refreshes.
        ShowQuantity = !Preferences.Get("__hideQuantities", false);
        ShowPackagingAllocation = Preferences.Get("__packagingItemAllocation", false);
        _switchUnitOfMeasurePermitted = Preferences.Get("__switchUnitOfMeasureEnabled", false);

        // The Selection branch skips LoadHeaderData. It depends on OrderItem from an earlier load,
        // because ScanReceived reads OrderItem.ManagementMethod at once.
        if (string.IsNullOrEmpty(Selection))
        {
            await LoadHeaderData();
            // LoadHeaderData returns early on a null response. OrderItem can then stay null on a
            // first load, so nothing else is set up.
            if (OrderItem == null)
            {
                return;
            }
            // Any method that is neither Batch nor Serial falls into the classic layout, with a
            // plain Save action.
            switch (OrderItem.ManagementMethod)
            {
                case ManagementMethodEnum.Batch:
                ItemClassic = false;
                ItemBatch = true;
                ItemSerial = false;
                ActionButtonDesc = Translator.GetTranslation("SearchBatch");
                await LoadBatchLines();
                break;

                case ManagementMethodEnum.Serial:
                ItemClassic = false;
                ItemBatch = false;
                ItemSerial = true;
                ActionButtonDesc = Translator.GetTranslation("SearchSerial");
                await LoadSerialLines();
                break;

                default:
                ItemClassic = true;
                ItemBatch = false;
                ItemSerial = false;
                ActionButtonDesc = Translator.GetTranslation("Save");
                break;
            }
        }
        else
        {
            // Wraps Selection as a Code128 text result, so it takes the same parsing path as a
            // camera scan.
            await ScanReceived(new BarcodeResult
            {
                BarcodeFormat = BarcodeScanner.Mobile.BarcodeFormats.Code128,
                BarcodeType = BarcodeScanner.Mobile.BarcodeTypes.Text,
                RawValue = Selection
            });
        }
    }

    [RelayCommand]
    public async Task Info()
        => await Shell.Current.GoToEncodedAsync($"StockInfoItemDetailPage?code={ItemCode}");

    [RelayCommand]
    public void Scan()
    {
        Scanner.Scan();
    }

    [RelayCommand]
    public async Task Action()
    {
        // Each branch needs OrderItem to be loaded, because ManagementMethod is read without a
        // null check.
        switch (OrderItem.ManagementMethod)
        {
            case ManagementMethodEnum.Classic:
            // A zero quantity in Cancel mode resets the line for stock items. The user must
            // confirm, and declining ends the command without saving.
            if (OrderItem?.InvntItem == "Y" && PickMode == PickMode.Cancel && Quantity == 0)
            {
                if (!await Shell.Current.DisplayAlert(Translator.GetTranslation("ResetItem"), string.Format(Translator
                    .GetTranslation("ResetItemDesc"), OrderItem.ItemCode), Translator.GetTranslation("Continue"), Translator.GetTranslation("Cancel")))
                {
                    IsBusy = false;
                    return;
                }
            }

            // Lifted comparisons on the nullable Quantity are false when it is null. A null
            // quantity therefore passes every check and is sent as 0. For example, Quantity 12
            // with OnHand 10 shows the alert, sets Quantity to 10 and returns, so the user must
            // press Save again.
            if (OrderItem?.InvntItem == "Y" && Quantity > OrderItem.OnHand)
            {
                await Shell.Current.DisplayAlert(Translator.GetTranslation("SaveCancelled"), string.Format(Translator.GetTranslation("EntryExceedsStock"), OrderItem.OnHand), Translator.GetTranslation("Cancel"));
                Quantity = OrderItem.OnHand;
                IsBusy = false;

                return;
            }

            // Ordered quantity is checked only after the stock limit. An entry above both limits
            // first gets capped to OnHand.
            if (Quantity < 0)
            {
                await Shell.Current.DisplayAlert(Translator.GetTranslation("SaveCancelled"), string.Format(Translator.GetTranslation("QuantityMustBePositiv"), OrderItem.OrderedQty), Translator.GetTranslation("Cancel"));

                return;
            }

            if (Quantity > OrderItem.OrderedQty)
            {
                await Shell.Current.DisplayAlert(Translator.GetTranslation("SaveCancelled"), string.Format(Translator.GetTranslation("EntryExceedsQuantity"), OrderItem.OrderedQty), Translator.GetTranslation("Cancel"));

                return;
            }

            try
            {
                // The -1 and empty-string arguments leave those request fields unset for a classic
                // count. The unit sent is MeasureUnitCode, which MeasureUnitChangePressed may have
                // changed.
                var request = PicklistLineCountCommand.Create(OrderItem.ItemCode, Quantity ?? 0, OrderItem.PickMode,
                    OrderItem.PosNumber, OrderItem.DocEntry, OrderItem.ObjType,
                    -1, -1, OrderItem.DraftPosNumber, OrderItem.DraftEntry, MeasureUnitCode, -1, "", OrderItem.PicklistEntry);
                // PackageNum is set only when a package is selected. Otherwise the request keeps
                // the value that Create gave it.
                if (SelectedPackage != null) request.PackageNum = SelectedPackage.PackageNum;
                var response = await FlurlSapClient.Call<PicklistLineCountResponse>("api/Picklist/LineCount", request);
                // The page goes back only on HTTP 200. On any other status it stays open with the
                // entered quantity.
                if (response?.ResponseStatus == System.Net.HttpStatusCode.OK)
                {
                    await Shell.Current.GoToAsync("..", true);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown, so the caller still sees the failure.
                Console.WriteLine(ex);
                throw;
            }

            break;
            case ManagementMethodEnum.Batch:
            // Falls back to the loaded line's unit, so the search route always carries a unit
            // code.
            if (String.IsNullOrEmpty(MeasureUnitCode))
            {
                MeasureUnitCode = orderItem.MeasureUnitCode;
            }
            await Shell.Current.GoToEncodedAsync($"BatchNumbersSearchPage?code={ItemCode}&itemName={OrderItem.ItemName}&warehouse={OrderItem.Warehouse}&measureUnitCode={MeasureUnitCode}&docEntry={DocEntry}&posNumber={PosNumber}&sapObjectType={SapObjectType}");

            break;
            case ManagementMethodEnum.Serial:
            await Shell.Current.GoToEncodedAsync($"SerialNumbersSearchPage?code={ItemCode}&itemName={OrderItem.ItemName}&warehouse={OrderItem.Warehouse}&docEntry={DocEntry}&posNumber={PosNumber}&sapObjectType={SapObjectType}");

            break;
        }
    }

    protected override async Task ScanReceived(BarcodeResult scans)
    {
        try
        {
            // Split the raw barcode string into individual barcodes based on the '|' separator
            var rawBarcodes = scans.RawValue.Split('|');
            foreach (var rawBarcode in rawBarcodes)
            {
                // Analyze each barcode using GS1
                GS1.AnalyzeScan(new BarcodeResult
                {
                    BarcodeFormat = BarcodeScanner.Mobile.BarcodeFormats.Code128,
                    BarcodeType = BarcodeScanner.Mobile.BarcodeTypes.Text,
                    RawValue = rawBarcode
                });
                // The raw scan taken from the GS1 analysis is tried first. The GS1 field read
                // below is kept only as a fallback lookup code.
                var scan = GS1.GetRawScan();

                switch (OrderItem.ManagementMethod)
                {
                    case ManagementMethodEnum.Classic:
                    // Determine the parsedBarcode based on the order item's GS1 relevance
                    var parsedBarcode = OrderItem.GS1Relevance == "Y" ? GS1.GetScan("01|241") : null;

                    // Loop through the scans to find a matching quantity
                    while (true)
                    {
                        // Request to search the item by barcode
                        var request = ItemSearchScanQuery.Create(scan, SapObjectType, OrderItem.DocEntry, true);

                        // At most two lookups happen: the raw scan, then the parsed code if it
                        // differs. The loop stops once the codes match or no parsed code exists.
                        var response =
                            await FlurlSapClient.Call<ItemSearchScanResponse>(
                                "api/Item/ItemSearchScan", request);

                        if ((response?.Value).HasValue())
                        {
                            // A scan that resolves to a different item ends the loop without
                            // counting. Nothing is shown to the user.
                            if (!response.Value.Equals(OrderItem.itemCode)) break;

                            // Each matching scan adds one to the on-screen quantity only. Nothing
                            // is posted until Action saves it. For example, Quantity null followed
                            // by two matching scans gives 2.
                            Quantity = (Quantity ?? 0) + 1;

                            break;
                        }

                        // If a different parsed barcode exists, update scan and loop again
                        if (parsedBarcode.HasValue() && parsedBarcode != scan)
                        {
                            scan = parsedBarcode;
                            continue;
                        }

                        break;
                    }

                    break;


                    case ManagementMethodEnum.Batch:
                    // Handle Batch Management
                    parsedBarcode = OrderItem.GS1Relevance == "Y" ? GS1.GetScan("10", scan) : null;

                    double suggestQty;
                    while (true)
                    {
                        // GS1 field 37 (count) suggests the quantity, with 0 passed as the second
                        // argument. This value is reset at the start of each attempt.
                        suggestQty = GS1.GetScan("37", 0);

                        var batchQuery = ItemByBatchQuery.Create(ItemCode, scan, true, false,
                            OrderItem.Warehouse, OrderItem.MeasureUnitCode, true, PosNumber, DocEntry,
                            SapObjectType);
                        var batchResponse = await FlurlSapClient.Call<ItemBatchResponse?>("api/Item/ItemByBatch", batchQuery, true);

                        // An unknown batch is retried once with the parsed code. If there is no
                        // different code, the alert is shown and this barcode is skipped.
                        if ((batchResponse?.Value?.BatchNumber).HasNoValue())
                        {
                            if (parsedBarcode.HasNoValue() || parsedBarcode == scan)
                            {
                                // Batch number still not found, and no additional parsed barcode
                                await Shell.Current.DisplayAlert(Translator.GetTranslation("UnknownBatchNumber"),
                                    string.Format(Translator.GetTranslation("UnknownBatchNumberDesc"), scan), "OK");
                                break;
                            }
                            scan = parsedBarcode;
                            continue;
                        }

                        // If suggest quantity is 0, use available quantity from batch
                        if (suggestQty == 0)
                        {
                            // A zero suggestion falls back to the batch's available quantity
                            // before the cap below.
                            suggestQty = batchResponse.Value.AvailableQuantity;
                        }

                        // Ensure suggested quantity doesn't exceed outstanding requirement
                        var quantityOutstandingMax = OrderItem.Quantity - OrderItem.CountedQty;
                        // The suggestion is capped to the line's open quantity. For example,
                        // available 50, Quantity 20 and CountedQty 5 give an open quantity of 15,
                        // so 15 is suggested. If the open quantity is null, the comparison is
                        // false and no cap applies.
                        if (suggestQty > quantityOutstandingMax)
                        {
                            suggestQty = quantityOutstandingMax.Value;
                        }

                        // Prompt user to enter the quantity for the batch
                        var quantity = await Shell.Current.DisplayPromptAsync(
                            scan ?? "",
                            Translator.GetTranslation("HowManyLots"),
                            "OK",
                            "Cancel",
                            initialValue: suggestQty.ToString(),
                            maxLength: 4,
                            keyboard: Keyboard.Numeric
                        );

                        // If the quantity is not null or empty, and is not "0"
                        if (!string.IsNullOrEmpty(quantity))
                        {
                            // An empty or cancelled prompt records nothing. A literal "0" shows an
                            // error. Any other text goes to double.Parse, and a value it cannot
                            // parse throws into the catch below, which shows an error alert.
                            if (quantity == "0")
                            {
                                await Shell.Current.DisplayAlert(Translator.GetTranslation("InvalidQuantity"),
                                    Translator.GetTranslation("InvalidQuantityDesc"), "OK");
                                break;
                            }

                            // Send count request for batch
                            var countRequest = PicklistLineCountCommand.Create(OrderItem.ItemCode,
                                double.Parse(quantity), PickMode.Add, OrderItem.PosNumber,
                                OrderItem.DocEntry, OrderItem.ObjType, -1, -1,
                                OrderItem.DraftPosNumber, OrderItem.DraftEntry, OrderItem.MeasureUnitCode, -1, "", OrderItem.PicklistEntry);
                            // With no package selected, 0 is sent as the package number.
                            countRequest.PackageNum = SelectedPackage == null ? 0 : SelectedPackage.PackageNum;
                            // The scan that actually resolved the batch is sent, which is the
                            // parsed code when the fallback was used.
                            countRequest.SerialBatchNum = scan;
                            await FlurlSapClient.Call<PicklistLineCountResponse>("api/Picklist/LineCount", countRequest);

                            // The line is reloaded after each batch count, so OrderItem.CountedQty
                            // is current for the open-quantity cap on the next barcode.
                            await LoadHeaderData();
                        }
                        break;
                    }
                    break;

                    case ManagementMethodEnum.Serial:
                    // Handle Serial Management
                    parsedBarcode = OrderItem.GS1Relevance == "Y" ? GS1.GetScan("21|240", scan) : null;

                    ItemSerialResponse? serialResponse;
                    while (true)
                    {
                        serialResponse = await FlurlSapClient.Call<ItemSerialResponse>("api/Item/ItemBySerial",
                            ItemBySerialQuery.Create(ItemCode, scan, true, false, true, PosNumber, DocEntry,
                                SapObjectType, OrderItem.Warehouse), true);

                        // Stops once a serial number is found. Otherwise the loop tries the parsed
                        // code at most once, because on the next pass parsedBarcode equals scan.
                        if (serialResponse is not null &&
                            !string.IsNullOrEmpty(serialResponse.Value?.SerialNumber)) break; // Exit loop if the serial number is valid

                        if (string.IsNullOrEmpty(parsedBarcode) ||
                            parsedBarcode == scan) // If no more parsed barcodes, break loop
                            break;

                        scan = parsedBarcode;
                    }

                    if (serialResponse is null || string.IsNullOrEmpty(serialResponse.Value?.SerialNumber))
                    {
                        // Show error if unknown serial number
                        await Shell.Current.DisplayAlert(Translator.GetTranslation("UnknownSerialNumber"),
                            string.Format(Translator.GetTranslation("UnknownSerialNumberDesc"), scan),
                            "OK");
                        // This continue moves to the next barcode in the foreach, so an unknown
                        // serial posts no count.
                        continue;
                    }

                    // Send count request for serial
                    var serialRequest = PicklistLineCountCommand.Create(OrderItem.ItemCode, 1, PickMode.Add, OrderItem.PosNumber, OrderItem.DocEntry, OrderItem.ObjType, -1, -1, OrderItem.DraftPosNumber, OrderItem.DraftEntry, OrderItem.MeasureUnitCode, -1, "", OrderItem.PicklistEntry);
                    serialRequest.PackageNum = SelectedPackage?.PackageNum ?? 0;
                    serialRequest.SerialBatchNum = scan;
                    await FlurlSapClient.Call<PicklistLineCountResponse>("api/Picklist/LineCount", serialRequest);
                    await LoadHeaderData();

                    break;
                }
            }
            // Batch and serial lines are reloaded once after all barcodes are processed.
            // Non-classic lines then reload the header once more.
            if (OrderItem.ManagementMethod == ManagementMethodEnum.Batch)
            {
                await LoadBatchLines();
            }

            if (OrderItem.ManagementMethod == ManagementMethodEnum.Serial)
            {
                await LoadSerialLines();
            }
            if (OrderItem.ManagementMethod != ManagementMethodEnum.Classic)
            {
                await LoadHeaderData();
            }
            // Clear selection after processing.
            Selection = null;
        }
        catch (Exception ex)
        {
            // Any failure during scanning, including a failed parse or missing OrderItem, ends in
            // this alert and is not rethrown.
            await Shell.Current.DisplayAlert("Error", ex.Message, "OK");
            return;
        }
    }


    /// <summary>
    /// Reloads OrderItem and everything derived from it: units, packages, the pre-filled quantity
    /// and the picking hint. measureUnitCode overrides the unit in the query, and ignoreRawBarcode
    /// sends an empty barcode instead of RawBarcode.
    /// </summary>
    private async Task LoadHeaderData(string? measureUnitCode = null, bool ignoreRawBarcode = false)
    {
        var query = PicklistItemDetailQuery.Create(ItemCode, PosNumber, DocEntry, GoodsReceiptsMode.Picklist, SapObjectType, ignoreRawBarcode ? string.Empty : RawBarcode, PicklistEntry);
        if (measureUnitCode != null)
        {
            query.MeasureUnitCode = measureUnitCode;
        }
        var response = await FlurlSapClient.Call<PicklistItemDetailResponse>("api/Picklist/ItemDetail", query, true);
        // A null response leaves the current OrderItem and all derived state unchanged.
        if (response == null) return;

        OrderItem = _mapper.Map(response.Value);
        // PickMode comes from the page, not from the response. The quantity rules below depend on
        // it.
        OrderItem.PickMode = PickMode;
        // A null unit becomes "" so later comparisons and query parameters get a string.
        OrderItem.MeasureUnitCode ??= "";

        _measureUnits = await _measureUnitSelectionService.FetchMeasureUnits(OrderItem.ItemCode);
        UpdateUnitOfMeasureSelectionEnabled();

        await LoadPackages();

        // Packages are only offered when allocation is enabled and at least one package exists.
        if (ShowPackagingAllocation && Packages?.Count > 0)
        {
            QuantityColSpan = 1;
            // The page waits 250 ms before it sets SelectedPackage.
            await Task.Delay(250);

            // The package already linked to the line is preferred. Otherwise the last package in
            // the list is chosen.
            SelectedPackage = Packages?.FirstOrDefault(w => w.PackageNum == OrderItem.PackageNum) ??
                    Packages?.LastOrDefault();
        }
        else
        {
            QuantityColSpan = 2;
            // This turns the picker off until the next RefreshData reads the preference again.
            ShowPackagingAllocation = false;
        }
        // handle all prefilled quantity possibilities
        if (ShowQuantity)
        {
            // In Search mode the quantity pre-fills with what is still open. For example, Quantity
            // 10, OnHand 6, CountedQty 2 on a stock item gives 6 - 2 = 4. With OnHand 12 it gives
            // 10 - 2 = 8.
            if (OrderItem.PickMode == PickMode.Search)
            {
                if (OrderItem.OnHand < OrderItem.Quantity && OrderItem.InvntItem == "Y")
                {
                    // If user has less stock on hand than required quantity, use those
                    Quantity = OrderItem.OnHand - (OrderItem.CountedQty ?? 0);
                }
                else
                {
                    // Else use the required quantity
                    Quantity = OrderItem.Quantity - (OrderItem.CountedQty ?? 0);
                }
            }
            else
            {
                // Just use the counted quantity
                Quantity = OrderItem.CountedQty ?? OrderItem.Quantity;
            }
        }
        else
        {
            // With quantities hidden, a line opened from a barcode starts at 1 and any other line
            // starts empty. Outside Search mode, an existing count wins.
            double? defaultQuantity = !string.IsNullOrEmpty(RawBarcode) ? 1 : null;
            if (OrderItem.PickMode == PickMode.Search)
            {
                Quantity = defaultQuantity;
            }
            else
            {
                Quantity = OrderItem.CountedQty ?? defaultQuantity;

            }

        }

        // show item picking hint
        if (!string.IsNullOrEmpty(OrderItem.PickRemarks))
        {
            // The hint is shown at most once per object type and item while the cache entry lives.
            string cacheName = $"K-{SapObjectType}-{OrderItem.ItemCode}";
            if (!_memoryCache.TryGetValue(cacheName, out DateTime cached))
            {
                MemoryCacheEntryOptions cacheEntryOptions = new MemoryCacheEntryOptions()
                    .SetSlidingExpiration(TimeSpan.FromMinutes(3));
                // Only the presence of the key matters. The stored value is the default DateTime
                // from the failed lookup. The sliding expiration means each view within 3 minutes
                // of the last one does not show the popup again.
                _memoryCache.Set(cacheName, cached, cacheEntryOptions);
                // nem volt cache-elve
                var popup = new PopupPage(Translator.GetTranslation("Information"),
                    Translator.GetTranslation("PickingItemHint"),
                    OrderItem.PickRemarks, Translator.GetTranslation("OK"), null, PopupPage.ColorStyleEnum.LornedexBlue);
                await Application.Current.MainPage.ShowPopupAsync<PopupResultEnum>(popup);
            }
        }
    }


    /// <summary>
    /// Depends on OrderItem from LoadHeaderData for the document keys.
    /// </summary>
    private async Task LoadPackages()
    {
        var query = PicklistPackageListQuery.Create(OrderItem.DocEntry, OrderItem.ObjType, OrderItem.DraftEntry);

        var response =
            await FlurlSapClient.Call<PicklistPackageListResponse>("api/Picklist/PackageList",
                query, true);
        if (response == null) return;

        // The list is filled only when it is empty. Later reloads keep the existing collection, so
        // a selected package stays valid.
        if (Packages == null || Packages.Count == 0)
        {
            Packages = new ObservableCollection<OrderPackageExtDto>(_mapper.Map(response.Values));
        }
    }

    private async Task LoadBatchLines()
    {
        var query = PicklistBatchLinesQuery.Create(OrderItem.PosNumber, OrderItem.DocEntry,
            OrderItem.ObjType, true, OrderItem.DraftPosNumber, OrderItem.DraftEntry, OrderItem.MeasureUnitCode, OrderItem.PicklistEntry);

        var response =
            await FlurlSapClient.Call<PicklistBatchLinesResponse>("api/Picklist/BatchLines", query, true);
        // A null response keeps the previous batch lines.
        if (response != null)
        {
            PicklistBatchLines = new ObservableCollection<PicklistBatchLineDto>(response.Values);
        }
    }

    private async Task LoadSerialLines()
    {
        var query = PicklistSerialLinesQuery.Create(OrderItem.PosNumber, OrderItem.DocEntry,
            OrderItem.ObjType, false, OrderItem.DraftPosNumber, OrderItem.DraftEntry, OrderItem.PicklistEntry);

        var response =
            await FlurlSapClient.Call<PicklistSerialLinesResponse>("api/Picklist/SerialLines", query, true);
        // Unlike the batch lines, a null response clears the serial list to empty.
        PicklistSerialLines = response == null
            ? new ObservableCollection<PicklistSerialLineDto>()
            : new ObservableCollection<PicklistSerialLineDto>(response.Values);
    }

    [RelayCommand]
    public async Task BatchButtonPressed(PicklistBatchLineDto batch)
    {
        // Opens the batch line detail page with removal allowed. -1 is sent as the package number
        // when none is selected.
        await Shell.Current.GoToEncodedAsync(
            $"BatchNumberDetailPage" +
            $"?itemcode={OrderItem.ItemCode}" +
            $"&code={batch.BatchNumber}" +
            $"&pos={OrderItem.PosNumber}" +
            $"&docEntry={OrderItem.DocEntry}" +
            $"&draftPosNumber={OrderItem.DraftPosNumber}" +
            $"&draftEntry={OrderItem.DraftEntry}" +
            $"&objType={SapObjectType}" +
            $"&removeable=true" +
            $"&qty={batch.Quantity}" +
            $"&picklistEntry={OrderItem.PicklistEntry}" +
            $"&packageNum={SelectedPackage?.PackageNum ?? -1}"
        );
    }

    [RelayCommand]
    public async Task SerialButtonPressed(PicklistSerialLineDto serial)
    {
        await Shell.Current.GoToEncodedAsync(
            $"SerialNumberDetailPage" +
            $"?itemcode={OrderItem.ItemCode}" +
            $"&code={serial.SerialNumber}" +
            $"&pos={OrderItem.PosNumber}" +
            $"&docEntry={OrderItem.DocEntry}" +
            $"&draftPosNumber={OrderItem.DraftPosNumber}" +
            $"&draftEntry={OrderItem.DraftEntry}" +
            $"&objType={SapObjectType}" +
            $"&removeable=true" +
            $"&picklistEntry={OrderItem.PicklistEntry}" +
            $"&packageNum={SelectedPackage?.PackageNum ?? -1}"
        );
    }

    [RelayCommand]
    public async Task ImageLinkPressed()
    {
        // Only a non-blank absolute URI is opened. Anything else shows the not-found alert.
        if (string.IsNullOrWhiteSpace(OrderItem?.ItemImageUrl)
            || !Uri.TryCreate(OrderItem.ItemImageUrl, UriKind.Absolute, out var uri))
        {
            await Shell.Current.DisplayAlert(Translator.GetTranslation("ImageNotFound"), Translator.GetTranslation("ImageNotFoundDesc"), "OK");
            return;
        }

        await Launcher.OpenAsync(uri);
    }

    [RelayCommand]
    public async Task MeasureUnitChangePressed()
    {
        // The button does nothing unless UpdateUnitOfMeasureSelectionEnabled turned selection on.
        if (UnitOfMeasureSelectionEnabled)
        {
            var selectedMeasureUnit =
                await _measureUnitSelectionService.SelectMeasureUnit(_measureUnits);
            // A cancelled dialog, or a unit with UomEntry -1, leaves the current unit in place.
            if (selectedMeasureUnit == null || selectedMeasureUnit.UomEntry == -1)
            {
                return;
            }
            // The line is reloaded in the new unit without the raw barcode. MeasureUnitCode then
            // follows the reloaded item, and Action uses it for saves and the batch search route.
            await LoadHeaderData(selectedMeasureUnit.UomCode, true);
            MeasureUnitCode = OrderItem.MeasureUnitCode;
        }
    }

    private async Task<ItemMeasureUnitDto?> ShowUnitSelectionPopup(ItemMeasureUnitDto[] unitOptions)
    {
        // Pre-selects the line's current unit, or nothing if no option matches it.
        var defaultUnit = unitOptions.FirstOrDefault(u => u.UomCode == OrderItem.MeasureUnitCode);
        // Options are labeled by their UomName property.
        return await DialogService.DisplayRadioButtonPromptAsync(
                    Translator.GetTranslation("UnitOfMeasureSelection"),
                    unitOptions, defaultUnit,
                    "Ok", Translator.GetTranslation("Cancel"),
                    "UomName");
    }

    private void UpdateUnitOfMeasureSelectionEnabled()
    {
        // Without permission the flag is left as it was, which is false unless it was set earlier.
        if (!_switchUnitOfMeasurePermitted)
        {
            return;
        }
        // Serial lines never allow switching units. Other lines allow it only when more than one
        // unit is available.
        if (OrderItem.ManagementMethod == ManagementMethodEnum.Serial)
        {
            UnitOfMeasureSelectionEnabled = false;
        }
        else
        {
            UnitOfMeasureSelectionEnabled = _measureUnits is { Count: > 1 };
        }
    }
}
