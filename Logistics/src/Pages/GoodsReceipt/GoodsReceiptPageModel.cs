/*
 * Loads one goods receipt document and its lines from the SAP client, groups the lines by
 * warehouse for the page, and opens a per-item detail page when a line is tapped or a barcode is
 * scanned. DocEntry and SapObjectType must be set before RefreshData runs, because every query and
 * command here is built from them. _countMode is changed by OnTabChanged, decides which lines are
 * loaded, and is passed on to the detail page. SaveAll, Cancel and Save send commands against the
 * document's DraftEntry, then reload or navigate back when the response status is OK.
 */
using BarcodeScanner.Mobile;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using PrineVia.Core;
using PrineVia.Global;
using Logistics.Helpers;
using Logistics.Interfaces;
using Logistics.Models;
using Logistics.Services;
using System.Collections.ObjectModel;

namespace Logistics.Pages.GoodsReceipt
{
    public partial class GoodsReceiptPageModel : BaseViewModel
    {
        private readonly LegacyMapper _mapper;
        /// <summary>
        /// Starts as Order to match tab 0. LoadItemsAndTransform turns it into doAll or
        /// doNotComplete, and both navigation calls forward it as countMode.
        /// </summary>
        private CountMode _countMode = CountMode.Order;
        public GoodsReceiptPageModel(FlurlBrabevoClient flurlClientBrabevo, FlurlSapClient flurlClientSap, LegacyMapper mapper, banditoth.MAUI.Multilanguage.Interfaces.ITranslator translator, IBarcodeService barcodeService)
            : base(flurlClientBrabevo, flurlClientSap, translator, barcodeService)
        {
            _mapper = mapper;
        }
        /// <summary>
        /// While this is 0, OnTabChanged neither switches the mode nor reloads.
        /// </summary>
        public int DocEntry { get; internal set; }
        public SapObjectTypeEnum SapObjectType { get; internal set; }
        [ObservableProperty] public GoodsReceiptDetailExtDto goodsReceipt;
        [ObservableProperty] public ObservableCollection<OrderItemGroupExtDto> goodsReceiptItems;
        /// <summary>
        /// The header is loaded first, then the lines. When the call gives no response, false is
        /// returned and the current GoodsReceipt and GoodsReceiptItems are left as they were. A
        /// response that yields no lines still returns true, with an empty item list.
        /// </summary>
        protected override async Task<bool> RefreshData(OriginEnum origin)
        {
            var query = GoodsReceiptDetailQuery.Create(DocEntry, SapObjectType);
            if (await FlurlSapClient.Call<GoodsReceiptListDetailResponse>("api/GoodsReceipt/ListDetail", query) is GoodsReceiptListDetailResponse response)
            {
                GoodsReceipt = _mapper.Map(response.Value);
                GoodsReceiptItems = await LoadItemsAndTransform();
                return true;
            }
            return false;
        }
		#region Commands
		[RelayCommand]
        public void Scan()
        {
            Scanner.Scan();
        }
        /// <summary>
        /// Each scan is looked up at most twice: first with the raw GS1 text, then once with the
        /// "01|241" extract if it is non-empty and different. For example, if raw "X" fails and the
        /// extract "Y" differs, the loop retries with "Y". If "Y" fails too, the next pass finds
        /// parsedBarcode equal to rawBarcode and breaks.
        /// </summary>
        protected async override Task ScanReceived(BarcodeResult scan)
        {
            try
            {
                GS1.AnalyzeScan(scan);
                string rawBarcode = GS1.GetRawScan();
                string parsedBarcode = GS1.GetScan("01|241");

                while (true)
                {
                    var query = ItemSearchScanQuery.Create(rawBarcode, SapObjectType, DocEntry, true);
                    var response = await FlurlSapClient.Call<ItemSearchScanResponse>("api/Item/ItemSearchScan", query, false);
                    if (response is not null && response.Value.HasValue())
                    {
                        foreach (var itemGroup in GoodsReceiptItems)
                        {
                            // Groups and lines are searched in display order, so if an item sits
                            // on several lines, the first match is the one opened.
                            var resultItem = itemGroup.FirstOrDefault(i => i.itemCode == response.Value);
                            if (resultItem is not null)
                            {
                                // rawBarcode is forwarded as it stands now, which may be the
                                // parsed extract rather than the scanned text.
                                await Shell.Current.GoToEncodedAsync($"{nameof(GoodsReceiptDetailPage)}?docEntry={DocEntry}&objType={SapObjectType}&itemcode={resultItem.ItemCode}&pos={resultItem.PosNumber}&countMode={_countMode}&binAbs={resultItem.BinAbs}&draftPosNumber={resultItem.DraftPosNumber}&draftEntry={resultItem.DraftEntry}&rawBarcode={rawBarcode}");
                                return;
                            }
                        }

                        // Item exists, but not on this document
                        await Shell.Current.DisplayAlert(Translator.GetTranslation("Information"), string.Format(Translator.GetTranslation("NoMatchingItemFoundOnOrder"), scan.RawValue, GoodsReceipt.DocNum), "OK");
                        return;
                    }
                    else
                    {
                        // Reached when the lookup gave no response or no item code.
                        if (parsedBarcode.HasValue() && parsedBarcode != rawBarcode)
                        {
                            rawBarcode = parsedBarcode;
                            continue;
                        }
                        else
                        {
                            break;
                        }
                    }
                }

                // Item can not be found anywhere
                var addNew = await Shell.Current.DisplayAlert(Translator.GetTranslation("UnknownBarcode"), string.Format(Translator.GetTranslation("UnknownBarcodeGoodsReceiptDesc"), rawBarcode), Translator.GetTranslation("Adding"), Translator.GetTranslation("OK"));
                if(!addNew)
                    return;
                await Shell.Current.GoToEncodedAsync("BarcodeAddPage?code=" + rawBarcode);
            }
            catch (Exception ex)
            {
                // Failures in GS1 parsing, the lookup or navigation end here as an alert. Nothing
                // is rethrown to the scanner.
                await Shell.Current.DisplayAlert("Error", ex.Message, "OK");
            }
        }
        [RelayCommand]
        public async Task ButtonPressed(OrderItemExtDto item)
        {
            // When this preference is set, tapping a line only shows a notice, and lines can be
            // opened only by scanning.
            bool scannerOnly = Preferences.Get("__itemScanningGoodsReceiptOnly", false);

            if (scannerOnly)
            {
                await Shell.Current.DisplayAlert(Translator.GetTranslation("Information"), Translator.GetTranslation("GoodsReceiptScannerOnly"), "OK");
               
            }
            else {
                // The indicator is switched on before navigation and is not switched off in this
                // method.
                TurnOnActivityIndicator();

                await Shell.Current.GoToEncodedAsync($"{nameof(GoodsReceiptDetailPage)}?docEntry={DocEntry}&objType={SapObjectType}&itemcode={item.ItemCode}&pos={item.PosNumber}&countMode={_countMode}&binAbs={item.BinAbs}&draftPosNumber={item.DraftPosNumber}&draftEntry={item.DraftEntry}");
            }
        }
        #endregion Commands
        /// <summary>
        /// Lines are grouped by runs of equal WarehouseFormated, in the order the server returns
        /// them. A warehouse that appears in separate runs therefore gets separate groups: A, A, B,
        /// A gives A(2), B(1), A(1). If no response is received, the result is empty. An exception
        /// shows an alert and returns only the groups already added.
        /// </summary>
        private async Task<ObservableCollection<OrderItemGroupExtDto>> LoadItemsAndTransform()
        {
            List<OrderItemGroupExtDto> result = [];
            try
            {
                var query = GoodsReceiptLinesQuery.Create(DocEntry, SapObjectType, _countMode == CountMode.Order? GoodsReceiptsMode.doAll : GoodsReceiptsMode.doNotComplete);
                if (await FlurlSapClient.Call<GoodsReceiptLinesResponse>("api/GoodsReceipt/Lines", query) is not GoodsReceiptLinesResponse response)
                {
                    return [];
                }

                var items = _mapper.Map(response.Values);
                bool showQuantity = !Preferences.Get("__hideQuantities", false);
                string lastWarehouse = string.Empty;
                OrderItemGroupExtDto currentGroup = null;

                foreach (var item in items)
                {
                    item.ShowQuantity = showQuantity;
                    item.DocEntry = DocEntry;
                    item.CountMode = _countMode;

                    // A change of warehouse closes the open group and starts a new one.
                    if (item.WarehouseFormated != lastWarehouse)
                    {
                        // An empty lastWarehouse is taken to mean no group is open yet, so there
                        // is nothing to add to the result.
                        if (lastWarehouse != string.Empty)
                        {
                            result.Add(currentGroup);
                        }

                        // The header falls back to a translated label when Warehouse is empty,
                        // while WarehouseFormated stays the grouping key.
                        var warehouseNameFormatted = string.IsNullOrEmpty(item.Warehouse) ? Translator.GetTranslation("NoBinLocationDefined") : item.WarehouseFormated;
                        currentGroup = new OrderItemGroupExtDto(warehouseNameFormatted, []);
                        lastWarehouse = item.WarehouseFormated;
                    }

                    currentGroup.Add(item);
                }

                // The last group is added only here, after the loop, because closing a group
                // happens only when the warehouse changes.
                if (lastWarehouse != string.Empty)
                {
                    result.Add(currentGroup);
                }
            }
            catch (Exception ex)
            {
                await Shell.Current.DisplayAlert("Error", ex.Message, "OK");
            }
            return new(result);
        }
        /// <summary>
        /// Position 0 selects Order and 1 selects NotCompletedOrder. Any other position keeps the
        /// current mode but still reloads the lines. The header is not reloaded.
        /// </summary>
        internal async Task OnTabChanged(object selectedPosition)
        {
            if (DocEntry != 0 && selectedPosition != null)
            {
                var index = (int)selectedPosition;
                switch (index)
                {
                    case 0: _countMode = CountMode.Order; break;
                    case 1: _countMode = CountMode.NotCompletedOrder; break;
                }
                GoodsReceiptItems = await LoadItemsAndTransform();
            }
        }
        #region Commands
        [RelayCommand]
        public async Task SaveAll()
        {
            // This needs GoodsReceipt to be loaded already, since its DraftEntry is sent. On an OK
            // status the header and lines are both reloaded.
            var command = GoodsReceiptLineCountAllCommand.Create(DocEntry, SapObjectType, GoodsReceipt.DraftEntry);
            if (await FlurlSapClient.Call<GoodsReceiptLineCountAllResponse>("api/GoodsReceipt/LineCountAll", command, false) is GoodsReceiptLineCountAllResponse response
                && response?.ResponseStatus == System.Net.HttpStatusCode.OK)
            {
                await RefreshData(OriginEnum.UserInteraction);
            }
        }
        [RelayCommand]
        public async Task Cancel()
        {
            // The reset runs only after the user confirms. The document is reloaded on an OK
            // status and left unchanged otherwise.
            var confirm = await Shell.Current.DisplayAlert(Translator.GetTranslation("Reset"), string.Format(Translator.GetTranslation("ResetOrderDesc"), GoodsReceipt.DocNum), Translator.GetTranslation("Continue"), Translator.GetTranslation("Cancel"));

            if (confirm)
            {
                var command = GoodsReceiptResetCommand.Create(DocEntry, SapObjectType, GoodsReceipt.DraftEntry);
                if (await FlurlSapClient.Call<GoodsReceiptResetResponse>("api/GoodsReceipt/Reset", command, false) is GoodsReceiptResetResponse response
                   && response?.ResponseStatus == System.Net.HttpStatusCode.OK)
                {
                    await RefreshData(OriginEnum.UserInteraction);
                }
            }
        }
        [RelayCommand]
        public async Task Save()
        {
            // After confirmation the draft is committed. On an OK status the page navigates back
            // one level instead of reloading; any other result keeps the page as it is.
            var confirm = await Shell.Current.DisplayAlert(Translator.GetTranslation("Commit"), string.Format(Translator.GetTranslation("CommitThisGoodsReceipt"), GoodsReceipt.DocNum), Translator.GetTranslation("Continue"), Translator.GetTranslation("Cancel"));

            if (confirm)
            {
                var command = GoodsReceiptCreateCommand.Create(DocEntry, GoodsReceipt.DraftEntry, SapObjectType);
                if (await FlurlSapClient.Call<GoodsReceiptCreateResponse>("api/GoodsReceipt/Create", command, false) is GoodsReceiptCreateResponse response
                  && response?.ResponseStatus == System.Net.HttpStatusCode.OK)
                {
                    await Shell.Current.GoToAsync("..");
                }
            }
        }
        #endregion Commands
    }
}
