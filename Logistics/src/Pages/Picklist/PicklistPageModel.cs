/*
 * Backs the picklist screen for one SAP document. Refreshing loads the header from
 * api/Picklist/ListDetail, the lines from api/Picklist/Lines (grouped by warehouse), and the
 * packages from api/Picklist/PackageList. A scanned barcode is resolved through
 * api/Item/ItemSearchScan and then api/Picklist/ItemDetail, which leads to a detail page or a
 * return page. DocEntry, SapObjectType and PicklistEntry must be set before RefreshData runs.
 * LoadPackages and the package, save and bulk commands read Picklist, so they rely on the header
 * having been loaded first.
 */
using Microsoft.Extensions.Caching.Memory;
using System.Collections.ObjectModel;
using PrineVia;
using PrineVia.Core;
using PrineVia.Global;
using Logistics.Helpers;
using Logistics.Interfaces;
using Logistics.Models;
using Logistics.Services;
using Logistics.Pages.Picklist;
using Logistics.Pages.Popups;
using Logistics.Pages.General;
using Application = Microsoft.Maui.Controls.Application;
using CommunityToolkit.Maui.Extensions;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using BarcodeScanner.Mobile;
using banditoth.MAUI.Multilanguage.Interfaces;

namespace Logistics.Pages.Picklist
{
    public partial class PicklistPageModel : BaseViewModel
    {
        /// <summary>
        /// Turns the API response values into the Ext DTOs that the page binds to.
        /// </summary>
        private readonly LegacyMapper _mapper;
        private readonly IMemoryCache _memoryCache;

        /// <summary>
        /// Header of the loaded document. Its DocEntry, ObjType, DraftEntry and DocType feed the
        /// package, save and reset calls.
        /// </summary>
        [ObservableProperty] public PicklistDetailExtDto picklist;

        /// <summary>
        /// Read from a preference on every refresh. When true, BulkAdd refuses to start while no
        /// package exists.
        /// </summary>
        [ObservableProperty] public bool showPackagingAllocation;

        /// <summary>
        /// True only for sales orders, which are the only documents where packing is offered.
        /// </summary>
        [ObservableProperty] public bool packingIsAvailable;

        [ObservableProperty] public bool packingIsVisible;

        [ObservableProperty] public bool bulkAddIsAvailable;

        [ObservableProperty] public bool bulkIsVisible;

        /// <summary>
        /// Lines split into groups, one for each run of consecutive lines that share a formatted
        /// warehouse.
        /// </summary>
        [ObservableProperty] public ObservableCollection<PicklistItemGroupExtDto> picklistItems;

        public int DocEntry { get; internal set; }

        public SapObjectTypeEnum SapObjectType { get; internal set; }

        public int PicklistEntry { get; set; }

        [ObservableProperty] public ObservableCollection<OrderPackageExtDto> packages;

        /// <summary>
        /// Selects which lines are loaded and is passed to detail pages. Ship maps to
        /// GoodsReceiptsMode.Cancel and every other mode maps to Add.
        /// </summary>
        [ObservableProperty] private PickMode pickMode;

        /// <summary>
        /// Translated label for the commit action. It is also used as the title of the Save
        /// confirmation.
        /// </summary>
        [ObservableProperty] public string actionButtonDesc;

        public PicklistPageModel(FlurlBrabevoClient flurlClientBrabevo, FlurlSapClient flurlClientSap, LegacyMapper mapper, IMemoryCache memoryCache, ITranslator translator, IBarcodeService barcodeService)
            : base(flurlClientBrabevo, flurlClientSap, translator, barcodeService)
        {
            _mapper = mapper;
            _memoryCache = memoryCache;
        }

        protected override async Task<bool> RefreshData(OriginEnum origin)
        {
            try
            {
                // Preferences are read again on each refresh, so changes in settings take effect
                // the next time the page loads.
                ShowPackagingAllocation = Preferences.Get("__packagingItemAllocation", false);
                BulkAddIsAvailable = Preferences.Get("__bulkScanEnabledKeyName", false);

                // The header must load first because LoadPackages and the comment check below read
                // Picklist.
                await LoadHeaderData();
                PicklistItems = await LoadItemsAndTransform();
                // Any object type not listed falls back to the delivery label.
                ActionButtonDesc = SapObjectType switch
                {
                    SapObjectTypeEnum.Orders => Translator.GetTranslation("CreateDelivery"),
                    SapObjectTypeEnum.ProductionOrders => Translator.GetTranslation("CreateProductionOrder"),
                    SapObjectTypeEnum.InventoryTransferRequest => Translator.GetTranslation("CreateStockTransfer"),
                    _ => Translator.GetTranslation("CreateDelivery")
                };

                await LoadPackages();
                if (!string.IsNullOrEmpty(Picklist.Comments))
                {
                    // Akzeptierte Belege merken
                    var entryName = $"K-{this.SapObjectType}-{this.Picklist.DocEntry}";
                    // The key combines type and entry, e.g. "K-Orders-123". When a refresh finds
                    // the entry, the hint is skipped and the sliding three-minute window is
                    // renewed.
                    if (!_memoryCache.TryGetValue(entryName, out DateTime acceptedAt))
                    {
                        // Infobox anzeigen
                        var memoryCacheEntryOptions = new MemoryCacheEntryOptions().SetSlidingExpiration(TimeSpan.FromMinutes(3));
                        // Only the key's presence matters. The stored value is the default
                        // DateTime left by the failed lookup.
                        _memoryCache.Set(entryName, acceptedAt, memoryCacheEntryOptions);

                        var popup = new PopupPage(Translator.GetTranslation("Information"), Translator.GetTranslation("PickingHint"), Picklist.Comments, Translator.GetTranslation("OK"));
                        await Application.Current.MainPage.ShowPopupAsync<PopupResultEnum>(popup);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the steps above is shown as an alert. The rest of the refresh is
                // then skipped.
                await Shell.Current.DisplayAlert("Error", ex.Message, "OK");
            }
            // Returns true even when an exception was caught and shown.
            return true;
        }

        private async Task LoadHeaderData()
        {
            // Computed from SapObjectType before the request, so it is set even if the header call
            // returns null.
            PackingIsAvailable = SapObjectType == SapObjectTypeEnum.Orders;
            BulkIsVisible = BulkAddIsAvailable;

            var query = PicklistDetailQuery.Create(DocEntry, SapObjectType, PicklistEntry);
            var response = await FlurlSapClient.Call<PicklistListDetailResponse>("api/Picklist/ListDetail", query, true, true);
            // On a null response, Picklist keeps its previous value.
            if (response == null) return;

            Picklist = _mapper.Map(response.Value);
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
                // Barcode extrahieren
                GS1.AnalyzeScan(scan);
                var rawBarcode = GS1.GetRawScan();
                // The parsed value is used only as a second lookup key when the raw scan finds
                // nothing.
                var parsedBarcode = GS1.GetScan("01|241");

                // Runs at most twice. The first pass uses the raw scan. If that finds nothing and
                // the parsed value differs, one retry uses the parsed value. After that, the two
                // values are equal and the loop breaks.
                while (true)
                {
                    // Anfrage an API für Artikeldetails
                    var query = ItemSearchScanQuery.Create(rawBarcode, SapObjectType, DocEntry, true);
                    var response = await FlurlSapClient.Call<ItemSearchScanResponse>("api/Item/ItemSearchScan", query, false, true);
                    if (response != null && response.Value.HasValue())
                    {
                        var scanParts = scan.RawValue.Split('|');
                        // A value such as "ABC|3" gives position index 3, and a value without '|'
                        // gives -1. A non-numeric second part makes int.Parse throw, which ends in
                        // the error alert.
                        var index = scanParts.GetUpperBound(0) > 0 ? int.Parse(scanParts[1]) : -1;

                        var itemDetailQuery = PicklistItemDetailQuery.Create(response.Value, index, DocEntry, PickMode == PickMode.Ship ? GoodsReceiptsMode.Cancel : GoodsReceiptsMode.Add, SapObjectType, rawBarcode, PicklistEntry);
                        var itemDetailResponse = await FlurlSapClient.Call<PicklistItemDetailResponse>("api/Picklist/ItemDetail", itemDetailQuery, true, true);
                        // The item exists but has no line on this picklist. Both settings end here
                        // with the same alert, and no option to create the item is offered.
                        if (itemDetailResponse == null || itemDetailResponse.Value == null)
                        {
                            bool scanningPicklist = Preferences.Get("__itemScanningPicklistOnly", false);
                            if (scanningPicklist)
                            {
                                await Shell.Current.DisplayAlert(Translator.GetTranslation("UnknownBarcode"), string.Format(Translator.GetTranslation("UnknownBarcodeCountingDesc"), rawBarcode), "OK");
                                return;
                            }
                            else
                            {
                                await Shell.Current.DisplayAlert(Translator.GetTranslation("UnknownBarcode"), string.Format(Translator.GetTranslation("UnknownBarcodeCountingDesc"), rawBarcode), "OK");
                                return;
                            }
                        }
                        else if (itemDetailResponse.Value.Quantity >= 0)
                        {
                            await Shell.Current.GoToEncodedAsync($"{nameof(PicklistDetailPage)}?docEntry={DocEntry}&objType={SapObjectType}&itemcode={itemDetailResponse.Value.ItemCode}&pos={itemDetailResponse.Value.PosNumber}&pickMode={PickMode}&rawBarcode={rawBarcode}&measureUnitCode={itemDetailResponse.Value.MeasureUnitCode}&picklistEntry={PicklistEntry}");
                        }
                        else
                        {
                            await Shell.Current.GoToEncodedAsync($"{nameof(PicklistDetailReturnPage)}?docEntry={DocEntry}&objType={SapObjectType}&itemcode={itemDetailResponse.Value.ItemCode}&pos={itemDetailResponse.Value.PosNumber}&pickMode={PickMode}&rawBarcode={rawBarcode}&measureUnitCode={itemDetailResponse.Value.MeasureUnitCode}&picklistEntry={PicklistEntry}");
                        }

                        // A successful lookup always ends the handler here, so the "add item"
                        // prompt below is reached only when both lookups failed.
                        return;
                    }

                    if (parsedBarcode.HasValue() && parsedBarcode != rawBarcode)
                    {
                        rawBarcode = parsedBarcode;
                    }
                    else
                    {
                        break;
                    }
                }

                // Alert: Artikel nicht gefunden
                var addNewItem = await Shell.Current.DisplayAlert(Translator.GetTranslation("UnknownBarcode"), string.Format(Translator.GetTranslation("UnknownBarcodeLookupOrAddItem"), rawBarcode), Translator.GetTranslation("Adding"), Translator.GetTranslation("OK"));
                if (!addNewItem)
                    return;

                // Zur Stammdatenseite wechseln
                await Shell.Current.GoToEncodedAsync($"{nameof(BarcodeAddPage)}?code={rawBarcode}");
            }
            catch (Exception ex)
            {
                await Shell.Current.DisplayAlert("Error", ex.Message, "OK");
            }
        }

        private async Task<ObservableCollection<PicklistItemGroupExtDto>> LoadItemsAndTransform()
        {
            List<PicklistItemGroupExtDto> groups = new List<PicklistItemGroupExtDto>();
            try
            {
                // Reads the backing field, which holds the same value as PickMode.
                var query = PicklistLinesQuery.Create(DocEntry, SapObjectType, pickMode == PickMode.Ship ? GoodsReceiptsMode.Cancel : GoodsReceiptsMode.Add, PicklistEntry);
                var response = await FlurlSapClient.Call<PicklistLinesResponse>("api/Picklist/Lines", query, true, true);
                // A null response yields an empty list, which clears the page instead of keeping
                // the old lines.
                if (response == null) return new ObservableCollection<PicklistItemGroupExtDto>();

                // The mapped list is walked in order, so the grouping depends on the server's line
                // order.
                var items = _mapper.Map2Picklist(response.Values);
                var showQuantities = !Preferences.Get("__hideQuantities", false);
                var lastWarehouse = string.Empty;
                PicklistItemGroupExtDto currentGroup = null;
                foreach (var picklistItem in items)
                {
                    // Each line gets the display flag and document context it needs when it is
                    // tapped or shown.
                    picklistItem.ShowQuantity = showQuantities;
                    picklistItem.DocEntry = DocEntry;
                    picklistItem.PickMode = PickMode;

                    // A new group starts whenever the formatted warehouse changes from the
                    // previous line. For warehouses A, A, B, A the result is three groups: A with
                    // 2 lines, B with 1 and A with 1.
                    if (picklistItem.WarehouseFormated != lastWarehouse)
                    {
                        // The check against an empty string stops the null group from being added
                        // before the first real group exists.
                        if (lastWarehouse != string.Empty) groups.Add(currentGroup);

                        // Lines with no warehouse get a fixed German header text, while their
                        // formatted value is still used to split the groups.
                        var warehouse = string.IsNullOrEmpty(picklistItem.Warehouse) ? "Kein Lagerort definiert" : picklistItem.WarehouseFormated;
                        currentGroup = new PicklistItemGroupExtDto(warehouse, new List<PicklistItemExtDto>());
                        lastWarehouse = picklistItem.WarehouseFormated;
                    }
                    currentGroup.Add(picklistItem);
                }
                // The final group is not closed inside the loop, so it is added here.
                if (lastWarehouse != string.Empty) groups.Add(currentGroup);
            }
            catch (Exception ex)
            {
                await Shell.Current.DisplayAlert("Error", ex.Message, "OK");
            }
            // After an exception, the groups finished up to that point are returned.
            return new ObservableCollection<PicklistItemGroupExtDto>(groups);
        }

        internal async Task OnTabChanged(object selectedPosition)
        {
            // DocEntry 0 means no document is loaded yet. Tab events that arrive before that are
            // ignored.
            if (DocEntry == 0 || selectedPosition == null)
                return;

            // Tab 0 is picking out (Ship), tab 1 is putting away (Pick) and tab 2 is packages. Any
            // other index does nothing.
            switch ((int)selectedPosition)
            {
                case 0: // Auslagerung
                    BulkIsVisible = BulkAddIsAvailable;
                    PackingIsVisible = false;
                    // Assigning the backing field changes the mode without raising the generated
                    // change notification. The reload that follows reads the new mode.
                    pickMode = PickMode.Ship;
                    PicklistItems = await LoadItemsAndTransform();
                    break;
                case 1: // Einlagerung
                    BulkIsVisible = BulkAddIsAvailable;
                    PackingIsVisible = false;
                    pickMode = PickMode.Pick;
                    PicklistItems = await LoadItemsAndTransform();
                    break;
                case 2: // Packstücke
                    BulkIsVisible = false;
                    PackingIsVisible = true;
                    // The packages tab reloads only packages and leaves the lines and pick mode as
                    // they were.
                    await LoadPackages();
                    break;
            }
        }

        private async Task LoadPackages()
        {
            // Uses the loaded header's entry, type and draft rather than the page parameters.
            var query = PicklistPackageListQuery.Create(Picklist.DocEntry, Picklist.ObjType, Picklist.DraftEntry);
            var response = await FlurlSapClient.Call<PicklistPackageListResponse>("api/Picklist/PackageList", query, true, true);
            if (response == null) return;

            // Replaces the whole collection, so bindings receive a new instance.
            Packages = new ObservableCollection<OrderPackageExtDto>(_mapper.Map(response.Values));
        }

        [RelayCommand]
        public async Task BulkAdd()
        {
            // When package allocation is on, a bulk scan needs at least one package to allocate
            // to.
            if (ShowPackagingAllocation && Packages.Count == 0)
            {
                await Shell.Current.DisplayAlert(Translator.GetTranslation("BulkScan"), Translator.GetTranslation("BulkRequiresPackages"), Translator.GetTranslation("Cancel"));
                return;
            }
            await Shell.Current.GoToAsync($"{nameof(PicklistBulkPage)}?docEntry={Picklist.DocEntry}&objType={Picklist.ObjType}&pickMode={PickMode}&picklistEntry={PicklistEntry}&draftEntry={Picklist.DraftEntry}");
        }

        [RelayCommand]
        public async Task AddPackage()
        {
            var query = PicklistPackagesQuery.Create(Picklist.DocEntry, Picklist.ObjType);
            var response = await FlurlSapClient.Call<PicklistPackagesResponse>("api/Picklist/Packages", query, true, true);
            // When there is no response or no package types, nothing is shown.
            if (response?.Values == null) return;

            var actions = response.Values.Select(p => p.PackageName).ToArray();
            var action = await App.Current.MainPage.DisplayActionSheet(Translator.GetTranslation("AddPackaging"), Translator.GetTranslation("Cancel"), null, actions);
            // Cancelling the sheet returns a text that matches no package name, so package is null
            // and the method stops.
            var package = response.Values.FirstOrDefault(p => p.PackageName == action);
            if (package == null) return;

            // Creates a package of the chosen type, passing zero, an empty string and editing
            // allowed for the other values.
            var command = PicklistPackageCreateCommand.Create(Picklist.DocEntry, package.PackageCode, 0, "", PackageEditMode.Allow, Picklist.ObjType, 0, Picklist.DraftEntry);
            var packageCreateResponse = await FlurlSapClient.Call<PicklistPackageCreateResponse>("api/Picklist/PackageCreate", command, false, true);
            if (packageCreateResponse?.ResponseStatus == System.Net.HttpStatusCode.OK)
            {
                // Only when this was the first package is the header reloaded as well, before the
                // package list is refreshed.
                if (Packages.Count == 0)
                {
                    await LoadHeaderData();
                }
                await LoadPackages();
            }
        }

        [RelayCommand]
        public async Task Save()
        {
            // The translated message is formatted with the document type. The commit runs only
            // when the user presses Continue.
            var confirmation = await Shell.Current.DisplayAlert(ActionButtonDesc, string.Format(Translator.GetTranslation("CommitPickedOrder"), Picklist.DocType), Translator.GetTranslation("Continue"), Translator.GetTranslation("Cancel"));
            if (confirmation)
            {
                var command = PicklistCreateCommand.Create(Picklist.DocEntry, Picklist.DraftEntry, Picklist.ObjType, PicklistEntry);
                var response = await FlurlSapClient.Call<PicklistCreateResponse>("api/Picklist/Create", command, false, true);
                if (response?.ResponseStatus == System.Net.HttpStatusCode.OK)
                {
                    // On success, navigates back one level instead of refreshing this page.
                    await Shell.Current.GoToAsync("..", true);
                }
            }
        }

        [RelayCommand]
        public async Task Cancel()
        {
            var confirmation = await Shell.Current.DisplayAlert(Translator.GetTranslation("Reset"), string.Format(Translator.GetTranslation("ResetOrderDesc"), Picklist.DocType), Translator.GetTranslation("Continue"), Translator.GetTranslation("Cancel"));
            if (confirmation)
            {
                // Sends the page's DocEntry and SapObjectType, while Save uses the header's
                // values.
                var command = PicklistResetCommand.Create(DocEntry, SapObjectType, Picklist.DraftEntry, PicklistEntry);
                var response = await FlurlSapClient.Call<PicklistResetResponse>("api/Picklist/Reset", command, false, true);
                if (response?.ResponseStatus == System.Net.HttpStatusCode.OK)
                {
                    // On success, the page reloads fully, including the comment hint check.
                    await RefreshData(OriginEnum.UserInteraction);
                }
            }
        }

        [RelayCommand]
        public async Task EditPackage(OrderPackageExtDto line)
        {
            // Packages without a code are identified by their package number instead.
            var packageId = string.IsNullOrEmpty(line.Code) ? line.PackageNum.ToString() : line.Code;
            await Shell.Current.GoToAsync($"{nameof(PicklistPackageDetailPage)}?docEntry={Picklist.DocEntry}&packageCode={packageId}&draftDocEntry={line.DraftDocEntry}");
        }

        [RelayCommand]
        public async Task ButtonPressed(PicklistItemExtDto item)
        {
            bool scanningPicklist = Preferences.Get("__itemScanningPicklistOnly", false);

            // With the scan-only setting on, tapping a line only shows a hint and never opens a
            // detail page.
            if (scanningPicklist)
            {
                await Shell.Current.DisplayAlert(Translator.GetTranslation("Information"), Translator.GetTranslation("CountingItemScanningOnly"), "OK");
            }
            else if (item.Quantity >= 0)
            {
                await Shell.Current.GoToEncodedAsync($"{nameof(PicklistDetailPage)}?docEntry={DocEntry}&objType={SapObjectType}&itemcode={item.ItemCode}&pos={item.PosNumber}&pickMode={PickMode}&picklistEntry={PicklistEntry}");
            }
            else
            {
                await Shell.Current.GoToEncodedAsync($"{nameof(PicklistDetailReturnPage)}?docEntry={DocEntry}&objType={SapObjectType}&itemcode={item.ItemCode}&pos={item.PosNumber}&pickMode={PickMode}&picklistEntry={PicklistEntry}");
            }
        }

        [RelayCommand]
        public async Task SaveAll()
        {
            // Asks the server to count all lines at once. The page refreshes only when the reply
            // status is OK.
            var command = PicklistLineCountAllCommand.Create(DocEntry, SapObjectType, Picklist.DraftEntry, PicklistEntry);
            var response = await FlurlSapClient.Call<PicklistLineCountAllResponse>("api/Picklist/LineCountAll", command, false, true);
            if (response?.ResponseStatus == System.Net.HttpStatusCode.OK)
            {
                await RefreshData(OriginEnum.UserInteraction);
            }
        }
    }
}
