/*
 * View model for a page that shows one line of an inventory counting document and records counts
 * against it. RefreshData loads the line through LoadHeaderData, sets the ItemClassic, ItemBatch
 * and ItemSerial flags from the item's management method, and loads batch or serial sub-lines. A
 * non-empty Selection is instead run through ScanReceived as if it had been scanned. Counts are
 * posted as InventoryCountingAddCommand (or the ad-hoc line command) to the SAP client, after
 * which the affected data is reloaded. The commands read CountingLine without checking it, so they
 * assume a line has been loaded.
 */
namespace Logistics.Pages.Counting;

using System.Collections.ObjectModel;
using BarcodeScanner.Mobile;
using banditoth.MAUI.Multilanguage.Interfaces;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using PrineVia.Core;
using PrineVia.Global;
using Flurl.Http;
using Logistics.Pages.General;
using Helpers;
using Interfaces;
using Microsoft.Maui.Controls;
using Models;
using Services;

public partial class CountingItemPageModel : BaseViewModel
{
    /// <summary>
    /// Converts the line response value into the CountingLineExtDto held in CountingLine.
    /// </summary>
    readonly LegacyMapper _mapper;

    #region Properties

    /// <summary>
    /// Counting document key, sent with every query, add command and edit-page navigation.
    /// </summary>
    public int DocEntry { get; internal set; }

    /// <summary>
    /// Line number used by the line, batch-line and serial-line queries.
    /// </summary>
    public int LineNum { get; internal set; }

    /// <summary>
    /// When non-empty, RefreshData skips the initial load and treats this text as a scan.
    /// </summary>
    public string Selection { get; internal set; }

    /// <summary>
    /// Sent with the line query; ScanReceived sets it to 1 after a successful add, before
    /// reloading.
    /// </summary>
    public int Mode { get; internal set; }

    /// <summary>
    /// Forwarded as Barcode on the line query and on add commands, and passed to the edit pages.
    /// </summary>
    public string ItemBarcode { get; set; }

    /*
     * Mode = 0 => Display/Update CountingLine
     * Mode = 1 => Display Next Line after barcode scan
    */
    [ObservableProperty] public bool itemClassic = true;
    /// <summary>
    /// RefreshData sets these together with ItemClassic, so exactly one of the three is true after
    /// a load.
    /// </summary>
    [ObservableProperty] public bool itemBatch;
    [ObservableProperty] public bool itemSerial;

    /// <summary>
    /// True for batch and serial items.
    /// </summary>
    public bool ShowAltActionButton => !ItemClassic;

    /// <summary>
    /// Starts as the server's CountingLine.Qty and is raised by scans of plain items; Action posts
    /// it.
    /// </summary>
    [ObservableProperty] public double quantity;

    /// <summary>
    /// Shown only for ad-hoc lines whose HasBinLocation is "Y".
    /// </summary>
    [ObservableProperty] public bool selectBinVisible;

    [ObservableProperty]
    public CountingLineExtDto countingLine;

    /// <summary>
    /// Replaced with a new collection on each successful LoadBatchLines.
    /// </summary>
    [ObservableProperty] public ObservableCollection<CountingBatchLineDto> countingBatchLines;

    /// <summary>
    /// Replaced with a new collection on each LoadSerialLines with a response.
    /// </summary>
    [ObservableProperty] public ObservableCollection<CountingSerialLineDto> countingSerialLines;

    #endregion

    /// <summary>
    /// Passes the clients, translator and barcode service to the base model and keeps the mapper.
    /// </summary>
    public CountingItemPageModel(FlurlBrabevoClient flurlClientBrabevo, FlurlSapClient flurlClientSap, LegacyMapper mapper,
        ITranslator translator, IBarcodeService barcodeService) : base(flurlClientBrabevo, flurlClientSap, translator,
        barcodeService) =>
        _mapper = mapper;

    /// <summary>
    /// Returns false only when no line could be loaded in the non-selection branch; the selection
    /// branch always returns true.
    /// </summary>
    protected override async Task<bool> RefreshData(OriginEnum origin)
    {
        if (string.IsNullOrEmpty(Selection))
        {
            await LoadHeaderData();

            if (CountingLine == null)
                return false;

            // Batch and serial items also load their sub-lines; any other method counts as a plain
            // item.
            switch (CountingLine.ManagementMethod)
            {
                case ManagementMethodEnum.ByBatches:
                    ItemClassic = false;
                    ItemBatch = true;
                    ItemSerial = false;
                    await LoadBatchLines();
                    break;

                case ManagementMethodEnum.BySerialNumbers:
                    ItemClassic = false;
                    ItemBatch = false;
                    ItemSerial = true;
                    await LoadSerialLines();
                    break;

                default:
                    ItemClassic = true;
                    ItemBatch = false;
                    ItemSerial = false;
                    break;
            }
        }
        else // Selection via ListPage
        {
            // Wrapping Selection as a Code128 text result lets it go through the same GS1 parsing
            // and lookups as a camera scan.
            var scan = new BarcodeResult
            {
                BarcodeFormat = BarcodeFormats.Code128,
                BarcodeType = BarcodeTypes.Text,
                RawValue = Selection
            };
            await ScanReceived(scan);
        }

        return true;
    }

    [RelayCommand]
    public void Scan() => Scanner.Scan();

    /// <summary>
    /// Opens the stock info page for the current item code.
    /// </summary>
    [RelayCommand]
    public async Task Info() =>
        await Shell.Current.GoToEncodedAsync("StockInfoItemDetailPage?code=" + CountingLine.ItemCode);

    /// <summary>
    /// Plain items post the counted Quantity here and leave the page. Batch and serial items were
    /// already posted per scan or edit, so they only navigate back.
    /// </summary>
    [RelayCommand]
    public async Task Action()
    {
        switch (CountingLine.ManagementMethod)
        {
            case ManagementMethodEnum.None:
            {
                // Ad-hoc lines go to CountingAddLine, without the item barcode.
                if (CountingLine.Adhoc)
                {
                    var cmdAdhoc = InventoryCountingAddLineCommand.Create(DocEntry, CountingLine.ItemCode,
                        Quantity, CountingLine.BinAbs);
                    var response = await FlurlSapClient.Call<InventoryCountingAddLineResponse>(
                        "api/Inventory/CountingAddLine", cmdAdhoc, false, true);
                    // On a null or non-OK response the page stays open with the entered quantity.
                    if (response?.ResponseStatus == System.Net.HttpStatusCode.OK)
                    {
                        await Shell.Current.GoToAsync("..");
                    }
                }
                else
                {
                    // Existing lines go to CountingAdd, carrying ItemBarcode.
                    var cmd = InventoryCountingAddCommand.Create(DocEntry, CountingLine.ItemCode, Quantity,
                        CountingLine.BinAbs);
                    cmd.Barcode = ItemBarcode;
                    var response = await FlurlSapClient.Call<InventoryCountingAddResponse>("api/Inventory/CountingAdd",
                        cmd, false, true);
                    if (response?.ResponseStatus == System.Net.HttpStatusCode.OK)
                    {
                        await Shell.Current.GoToAsync("..");
                    }
                }
            }
                break;

            case ManagementMethodEnum.ByBatches:
            {
                await Shell.Current.GoToAsync("..");
            }
                break;

            case ManagementMethodEnum.BySerialNumbers:
            {
                await Shell.Current.GoToAsync("..");
            }
                break;
        }
    }

    /// <summary>
    /// Plain items only adjust the local Quantity; batch and serial scans are validated against the
    /// item and posted at once. Any exception, including a bad quantity entry, is shown as an error
    /// alert.
    /// </summary>
    protected override async Task ScanReceived(BarcodeResult scan)
    {
        try
        {
            // The scan is analysed first; the raw value and the GS1 element extracts below are
            // taken from it.
            GS1.AnalyzeScan(scan);
            var rawBarcode = GS1.GetRawScan();

            if (CountingLine.ManagementMethod == ManagementMethodEnum.None)
            {
                // For GS1-relevant lines, the GS1 value for AI 01 (GTIN) or 241 (customer part
                // number) is kept as a fallback search term.
                var parsedBarcode = CountingLine.GS1Relevance == "Y" ? GS1.GetScan("01|241") : null;

                // Tries the raw scan first, then the parsed GS1 value at most once. After the swap
                // parsedBarcode equals rawBarcode, so a second miss returns. For example, a full
                // GS1 string that is not found is retried as its extracted GTIN.
                while (true)
                {
                    var itemSearchQuery = ItemSearchScanQuery.Create(rawBarcode, SapObjectTypeEnum.InventoryCounting, DocEntry);
                    var response =
                        await FlurlSapClient.Call<ItemSearchScanResponse>("api/Item/ItemSearchScan", itemSearchQuery, false, true);
                    if (response != null && response.Value.HasValue())
                    {
                        // A match on this line's item adds 1 to the local Quantity, and nothing is
                        // posted until Action. A different item is ignored without a message.
                        if (response.Value.Equals(CountingLine.ItemCode))
                        {
                            Quantity += 1;
                            return;
                        }
                        return;
                    }

                    if (!parsedBarcode.HasValue() || parsedBarcode == rawBarcode)
                    {
                        return;
                    }

                    rawBarcode = parsedBarcode;
                }
            }

            // Every plain-item path has returned by now, so only batch and serial scans build this
            // command; their branches overwrite its quantity.
            var command = InventoryCountingAddCommand.Create(DocEntry, CountingLine.ItemCode, Quantity, CountingLine.BinAbs);
            command.Barcode = ItemBarcode;
            if (CountingLine.ManagementMethod == ManagementMethodEnum.ByBatches)
            {
                // AI 10 is the GS1 batch or lot number.
                var parsedBarcode = CountingLine.GS1Relevance == "Y" ? GS1.GetScan("10", rawBarcode) : null;
                while (true)
                {
                    // Confirms the batch exists for this item; the same single retry with the
                    // parsed value applies as above.
                    var response = await FlurlSapClient.Call<ItemBatchResponse>("api/Item/ItemByBatch",
                        ItemByBatchQuery.Create(CountingLine.ItemCode, rawBarcode), true, true);
                    if (response != null && !string.IsNullOrEmpty(response.Value?.BatchNumber))
                    {
                        break;
                    }

                    if (string.IsNullOrEmpty(parsedBarcode) || (parsedBarcode == rawBarcode))
                    {
                        // Reports the last value tried, which is the parsed one if a retry
                        // happened.
                        await Shell.Current.DisplayAlert(Translator.GetTranslation("UnknownBatchNumber"),
                            String.Format(Translator.GetTranslation("UnknownBatchNumberDesc"), rawBarcode), "OK");
                        return;
                    }

                    rawBarcode = parsedBarcode;
                }

                // Holds the value the lookup accepted, raw or parsed.
                var batchNumberDetail = new ItemBatchNumberDetail
                {
                    BatchNumber = rawBarcode
                };
                // Asks for the lot quantity, up to four characters on a numeric keyboard. Cancel
                // or empty input ends without posting.
                var qty = await Shell.Current.DisplayPromptAsync(batchNumberDetail.BatchNumber ?? "",
                    Translator.GetTranslation("HowManyLots"), "OK", "Cancel", null, 4, Keyboard.Numeric);
                if (string.IsNullOrEmpty(qty))
                {
                    return;
                }

                // Sent as an increment, matching BatchButtonPressed, which sends only the
                // difference.
                command.CountMode = CountMode.Add;
                command.Quantity = int.Parse(qty);
                command.SerialBatchNum = batchNumberDetail.BatchNumber;
                command.BatchNumberDetail = batchNumberDetail;
            }

            if (CountingLine.ManagementMethod == ManagementMethodEnum.BySerialNumbers)
            {
                // AI 21 is the GS1 serial number and AI 240 an additional product identifier.
                var parsedBarcode = CountingLine.GS1Relevance == "Y" ? GS1.GetScan("21|240", rawBarcode) : null;
                while (true)
                {
                    var response = await FlurlSapClient.Call<ItemSerialResponse>("api/Item/ItemBySerial",
                        ItemBySerialQuery.Create(CountingLine.ItemCode, rawBarcode), true, true);
                    if (response != null && !string.IsNullOrEmpty(response.Value?.SerialNumber))
                    {
                        break;
                    }

                    if (string.IsNullOrEmpty(parsedBarcode) || (parsedBarcode == rawBarcode))
                    {
                        await Shell.Current.DisplayAlert(
                            Translator.GetTranslation("UnknownSerialNumber"),
                            String.Format(Translator.GetTranslation("UnknownSerialNumberDesc"), rawBarcode), "OK");
                        return;
                    }

                    rawBarcode = parsedBarcode;
                }

                var serialNumberDetail = new ItemSerialNumberDetail
                {
                    SerialNumber = rawBarcode
                };

                command.CountMode = CountMode.Add;
                // Each serial number counts as exactly one unit.
                command.Quantity = 1.0;
                command.SerialBatchNum = serialNumberDetail.SerialNumber;
                command.SerialNumberDetail = serialNumberDetail;
            }

            var rslt = await FlurlSapClient.Call<InventoryCountingAddResponse>("api/Inventory/CountingAdd", command, false, true);
            if (rslt?.ResponseStatus == System.Net.HttpStatusCode.OK)
            {
                // After a successful add, the line is reloaded in Mode 1 and the batch or serial
                // list is refreshed; only batch items reach the else branch.
                Mode = 1;
                await LoadHeaderData();
                if (CountingLine.ManagementMethod == ManagementMethodEnum.BySerialNumbers)
                {
                    await LoadSerialLines();
                }
                else
                {
                    await LoadBatchLines();
                }
            }
        }
        catch (Exception ex)
        {
            await Shell.Current.DisplayAlert("Error", ex.Message, "OK");
        }
    }

    /// <summary>
    /// Queries the line in the current Mode. If it comes back without a value or item code, it
    /// repeats the query once with the other mode (0 becomes 1 and 1 becomes 0). For example, after
    /// a scan sets Mode 1 and no next line exists, the mode-0 query reloads the current line. A
    /// null response leaves CountingLine unchanged, and errors are shown as an alert rather than
    /// rethrown.
    /// </summary>
    private async Task LoadHeaderData()
    {
        try
        {
            var query = InventoryCountingLineQuery.Create(DocEntry, LineNum, Mode);
            query.Barcode = ItemBarcode;
            var lineResponse =
                await FlurlSapClient.Call<InventoryCountingLineResponse>("api/Inventory/CountingLine", query, true, true);
            if (lineResponse is null)
            {
                return;
            }
            
            if (lineResponse.Value == null || lineResponse.Value.ItemCode == null)
            {
                // Only the query's mode is flipped; the Mode property keeps its value.
                query = InventoryCountingLineQuery.Create(DocEntry, LineNum, Mode == 0 ? 1 : 0);
                query.Barcode = ItemBarcode;
                lineResponse =
                    await FlurlSapClient.Call<InventoryCountingLineResponse>("api/Inventory/CountingLine", query, true, true);

                if (lineResponse is null)
                {
                    return;
                }
            }

            CountingLine = _mapper.Map(lineResponse.Value);
            // Resets Quantity to the server count, discarding local scan increments that were not
            // yet posted.
            Quantity = CountingLine.Qty;
            SelectBinVisible = CountingLine.Adhoc && CountingLine.HasBinLocation == "Y";
        }
        catch (Exception ex)
        {
            await Shell.Current.DisplayAlert("Fehler", ex.Message, "OK");
        }
    }

    /// <summary>
    /// Keeps the previous list when the response or its Values are null. Exceptions are not caught
    /// here.
    /// </summary>
    private async Task LoadBatchLines()
    {
        var query = InventoryCountingBatchLinesQuery.Create(DocEntry, LineNum);
        var response = await FlurlSapClient.Call<InventoryCountingBatchLinesResponse>("api/Inventory/CountingBatchLines",
            query, true, true);
        if (response is not null)
        {
            if (response.Values is not null)
            {
                CountingBatchLines = new ObservableCollection<CountingBatchLineDto>(response.Values);
            }
        }
    }

    /// <summary>
    /// Replaces the list whenever a response arrives.
    /// </summary>
    private async Task LoadSerialLines()
    {
        var query = InventoryCountingSerialLinesQuery.Create(DocEntry, LineNum);
        var response = await FlurlSapClient.Call<InventoryCountingSerialLinesResponse>(
            "api/Inventory/CountingSerialLines", query, true, true);
        if (response is not null)
        {
            CountingSerialLines = new ObservableCollection<CountingSerialLineDto>(response.Values);
        }
    }

    /// <summary>
    /// Opens the batch or serial entry page for manual input; plain items navigate nowhere.
    /// </summary>
    [RelayCommand]
    public async Task Add()
    {
        if (CountingLine.ManagementMethod == ManagementMethodEnum.ByBatches)
        {
            await Shell.Current.GoToEncodedAsync(
                $"{nameof(BatchNumberEditPage)}?itemcode={CountingLine.ItemCode}&docEntry={DocEntry}&objType={SapObjectTypeEnum.InventoryCounting}&binLocation={CountingLine.BinAbs}&itemBarcode={ItemBarcode}");
        }

        if (CountingLine.ManagementMethod == ManagementMethodEnum.BySerialNumbers)
        {
            await Shell.Current.GoToEncodedAsync(
                $"{nameof(SerialNumberEditPage)}?itemcode={CountingLine.ItemCode}&docEntry={DocEntry}&objType={SapObjectTypeEnum.InventoryCounting}&binLocation={CountingLine.BinAbs}&itemBarcode={ItemBarcode}");
        }
    }

    /// <summary>
    /// After confirmation, asks for the new lot quantity and posts only the difference from the
    /// loaded value. For example, old 5 and new 3 gives -1.0 * (5 - 3) = -2. A batch missing from
    /// the list counts as 0, so the full new quantity is added.
    /// </summary>
    [RelayCommand]
    public async Task BatchButtonPressed(string batchNumber)
    {
        if (await Shell.Current.DisplayAlert(Translator.GetTranslation("ModifyBatchNumber"),
                $"{String.Format(Translator.GetTranslation("ModifyBatchNumberDesc"), batchNumber)}",
                Translator.GetTranslation("Continue"), Translator.GetTranslation("Cancel")))
        {
            var qty = await Shell.Current.DisplayPromptAsync(batchNumber ?? "", Translator.GetTranslation("HowManyLots"), "OK",
                "Cancel", null, 4, Keyboard.Numeric);
            if (string.IsNullOrEmpty(qty))
            {
                return;
            }

            // Non-numeric input is dropped silently, unlike the int.Parse in ScanReceived.
            if (!int.TryParse(qty, out var newQty))
            {
                return;
            }
            var oldQty = CountingBatchLines?.FirstOrDefault(b => b.BatchNumber == batchNumber)?.Quantity ?? 0.0;
            var command = InventoryCountingAddCommand.Create(DocEntry, CountingLine.ItemCode,
                -1.0 * (oldQty - newQty), CountingLine.BinAbs);
            command.Barcode = ItemBarcode;
            command.CountMode = CountMode.Add;
            command.SerialBatchNum = batchNumber;
            // The response is not checked; the list is reloaded either way.
            await FlurlSapClient.Call<InventoryCountingAddResponse>("api/Inventory/CountingAdd", command, false, true);
            await LoadBatchLines();
        }
    }

    /// <summary>
    /// After confirmation, removes one serial number by posting -1 for it in add mode, then reloads
    /// the serial list.
    /// </summary>
    [RelayCommand]
    public async Task SerialButtonPressed(string serialNumber)
    {
        if (await Shell.Current.DisplayAlert(Translator.GetTranslation("RemoveSerial"),
                $"{String.Format(Translator.GetTranslation("RemoveSerialDesc"), serialNumber)}",
                Translator.GetTranslation("Continue"), Translator.GetTranslation("Cancel")))
        {
            var command = InventoryCountingAddCommand.Create(DocEntry, CountingLine.ItemCode, -1.0, CountingLine.BinAbs);
            command.CountMode = CountMode.Add;
            command.SerialBatchNum = serialNumber;
            command.Barcode = ItemBarcode;
            await FlurlSapClient.Call<InventoryCountingAddResponse>("api/Inventory/CountingAdd",
                command, false, true);
            await LoadSerialLines();
        }
    }
}
