/*
 * Drives the page for one line of a stock transfer draft, identified by DocEntry and LineNum.
 * RefreshData loads the line through LoadHeaderData, then uses its management method to pick which
 * of three views shows, what the action button says, and whether batch or serial allocations are
 * loaded. A non-empty Selection is instead fed through ScanReceived as if it had been scanned.
 * ScanReceived parses each GS1 code, checks the batch or serial against the SAP backend, posts an
 * allocation, and reloads the lists and header. Action, Delete and the two row commands all read
 * Item, so Item must be loaded before any of them run.
 */
using System.Collections.ObjectModel;
using banditoth.MAUI.Multilanguage.Interfaces;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using PrineVia.Core;
using Logistics.Helpers;
using Logistics.Interfaces;
using Logistics.Models;
using Logistics.Pages.General;
using Logistics.Pages.StockInfo;
using Logistics.Services;


namespace Logistics.Pages.StockTransfer;

public partial class StockTransferItemPageModel : BaseViewModel
{
    /// <summary>
    /// Line details mapped from the Detail response. Every command reads ManagementMethod,
    /// ItemCode, DocEntry or LineNum from it.
    /// </summary>
    [ObservableProperty]
    public StockTransferItemLineExtDto item = null!;
    [ObservableProperty]
    public ObservableCollection<StockTransferBatchLineDto> batchLines = null!;
    [ObservableProperty]
    public ObservableCollection<StockTransferSerialLineDto> serialLines = null!;
    /// <summary>
    /// Quantity bound for classic items. LoadHeaderData caps it at stock on hand and Action checks
    /// it again before saving.
    /// </summary>
    [ObservableProperty]
    public double quantity;
    /// <summary>
    /// Exactly one of the three view flags is true after RefreshData has loaded an item.
    /// </summary>
    [ObservableProperty]
    public bool itemClassic;
    [ObservableProperty]
    public bool itemBatch;
    [ObservableProperty]
    public bool itemSerial;
    /// <summary>
    /// Caption for the action button, translated according to the management method.
    /// </summary>
    [ObservableProperty]
    public string actionButtonDesc = null!;
    private readonly LegacyMapper _mapper;

    public StockTransferItemPageModel(FlurlBrabevoClient flurlClientBrabevo, FlurlSapClient flurlClientSap, LegacyMapper mapper, ITranslator translator, IBarcodeService barcodeService) : base(flurlClientBrabevo, flurlClientSap, translator, barcodeService)
    {
        _mapper = mapper;

        // Shows the classic view until the first load picks the real one.
        ItemClassic = true;
    }

    /// <summary>
    /// DocEntry and LineNum identify the draft document and its line in every backend query and add
    /// command.
    /// </summary>
    public int DocEntry { get; internal set; }
    public int LineNum { get; internal set; }
    /// <summary>
    /// Scanned text, possibly several codes joined by '|'. When it is non-empty, RefreshData
    /// replays it through ScanReceived, and a successful pass clears it.
    /// </summary>
    public string Selection { get; internal set; } = null!;

    /// <summary>
    /// Returns false only when no item could be loaded. The scan branch always returns true.
    /// </summary>
    protected override async Task<bool> RefreshData(OriginEnum origin)
    {
        if (string.IsNullOrEmpty(Selection))
        {
            await LoadHeaderData();

            // LoadHeaderData leaves Item untouched on a null response, so a failed first load
            // leaves it null here.
            if (Item == null)
                return false;

            switch (Item.ManagementMethod)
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

                    // Any method other than Batch or Serial is treated as classic, with a plain
                    // save button.
                    ActionButtonDesc = Translator.GetTranslation("Save");
                    break;
            }
        }
        else
        {
            // Wraps Selection in the same synthetic Aztec/GS1 result that ScanReceived builds per
            // segment. This branch does not reload Item first, so ScanReceived works on the Item
            // from an earlier load.
            await ScanReceived(new BarcodeScanner.Mobile.BarcodeResult()
            {
                BarcodeFormat = BarcodeScanner.Mobile.BarcodeFormats.Aztec,
                BarcodeType = global::BarcodeScanner.Mobile.BarcodeTypes.Gs1CompositeBarcode,
                RawValue = Selection,
            });
        }

        return true;
    }

    [RelayCommand]
    public async Task Info()
    {
        // Opens stock info for this item, passing its code in the query string.
        await Shell.Current.GoToEncodedAsync($"{nameof(StockInfoItemDetailPage)}?code={Item.ItemCode}");
    }

    protected override async Task GoBackInvoked()
    {
        // Returns to the previous page with an empty selection parameter.
        await Shell.Current.GoToAsync("..?selection=");
    }

    /// <summary>
    /// Handles each '|'-separated code in turn, so one scan can allocate several batches or
    /// serials. Lists and header are reloaded once, after all segments. Any exception stops the
    /// remaining segments, shows its message and leaves Selection set.
    /// </summary>
    protected override async Task ScanReceived(BarcodeScanner.Mobile.BarcodeResult scans)
    {
        try
        {
            // For example, "A|B" runs the loop twice, once with "A" and once with "B".
            var scanSplits = scans.RawValue.Split('|');
            foreach (var scanned in scanSplits)
            {
                var barcode = new BarcodeScanner.Mobile.BarcodeResult()
                {
                    BarcodeFormat = BarcodeScanner.Mobile.BarcodeFormats.Aztec,
                    BarcodeType = global::BarcodeScanner.Mobile.BarcodeTypes.Gs1CompositeBarcode,
                    RawValue = scanned,
                };

                GS1.AnalyzeScan(barcode);

                // Keeps the full unparsed code as a fallback lookup value.
                var rawBarcode = GS1.GetRawScan();

                if (Item.ManagementMethod == ManagementMethodEnum.Batch)
                {
                    // GS1 identifier 10 gives the batch/lot and identifier 37 the count; a count
                    // of 0 means none was found.
                    var batch = GS1.GetScan("10", rawBarcode);
                    var suggestQty = GS1.GetScan("37", 0d);

                    var responseBatch = await FlurlSapClient.Call<ItemBatchResponse>("api/Item/ItemByBatch", ItemByBatchQuery.Create(Item.ItemCode, batch, false, false, "", "", true, -1, 0, SapObjectTypeEnum.StockTransfer), true, true);

                    // An unknown batch only raises an alert and moves to the next segment, so
                    // nothing is posted for it.
                    if (responseBatch == null || string.IsNullOrEmpty(responseBatch.Value?.BatchNumber))
                    {
                        await Shell.Current.DisplayAlert(Translator.GetTranslation("UnknownBatchNumber"), string.Format(Translator.GetTranslation("UnknownBatchNumberDesc"), batch), "OK");
                        continue;
                    }

                    // With no count in the code, the prompt suggests the whole available batch
                    // quantity.
                    if (suggestQty == 0)
                        suggestQty = responseBatch.Value.Quantity;

                    string result;
                    // Keeps prompting until the user cancels (empty result) or enters a whole
                    // number between 1 and the batch stock. For example, with stock 12, entering
                    // 15 raises an alert and prompts again with 12 prefilled.
                    while (true)
                    {
                        result = await Shell.Current.DisplayPromptAsync(batch ?? "", Translator.GetTranslation("HowManyLots"), "OK", "Cancel", maxLength: 4, keyboard: Microsoft.Maui.Keyboard.Numeric, initialValue: suggestQty.ToString());

                        if (string.IsNullOrEmpty(result))
                            break;

                        // This runs before the integer check, so text that is not a number throws
                        // here and ends in the outer catch.
                        if (Convert.ToDouble(result) > responseBatch.Value.Quantity)
                        {
                            await Shell.Current.DisplayAlert(Translator.GetTranslation("SaveCancelled"), string.Format(Translator.GetTranslation("EntryExceedsStock"), responseBatch.Value.Quantity), Translator.GetTranslation("Cancel"));
                            suggestQty = responseBatch.Value.Quantity;
                            continue;
                        }

                        // Rejects zero and decimals; "2.5" passes the stock check but fails here.
                        if (result == "0" || !int.TryParse(result, out _))
                        {
                            await Shell.Current.DisplayAlert(Translator.GetTranslation("InvalidQuantity"), Translator.GetTranslation("InvalidQuantityDesc"), Translator.GetTranslation("OK"));
                            continue;
                        }

                        break;
                    }

                    if (string.IsNullOrEmpty(result))
                        continue;

                    // Cannot fail, because the loop only exits with an empty or validated integer
                    // result.
                    int lotQuantity = int.Parse(result);

                    var command = StockTransactionLineSerialBatchAddCommand.Create(DocEntry, LineNum, lotQuantity, batch, StockTransferEnum.StockTransferDraft, PickMode.RemoveSingleItem);

                    // The response is not checked; the reload after the loop shows what was
                    // actually saved.
                    await FlurlSapClient.Call<StockTransactionLineSerialBatchAddResponse>("api/StockTransaction/LineAddSerialBatch", command, false, true);
                }

                if (Item.ManagementMethod == ManagementMethodEnum.Serial)
                {
                    // Serial candidate from GS1 identifiers 21 or 240, as given by the pattern.
                    var serial = GS1.GetScan("21|240", rawBarcode);

                    ItemSerialResponse response;

                    // Looks up the whole raw code first, then retries once with the parsed serial
                    // if that is non-empty and different. For example, if the raw code is not
                    // found but the parsed serial "ABC" is, the second lookup succeeds and
                    // rawBarcode becomes "ABC".
                    while (true)
                    {
                        response = await FlurlSapClient.Call<ItemSerialResponse>("api/Item/ItemBySerial", ItemBySerialQuery.Create(Item.ItemCode, rawBarcode, false, false, true, -1, 0, SapObjectTypeEnum.StockTransfer, ""), true, true);

                        if (response != null && !string.IsNullOrEmpty(response.Value?.SerialNumber))
                            break;

                        if (string.IsNullOrEmpty(serial) || serial == rawBarcode)
                            break;

                        rawBarcode = serial;
                    }

                    if (response == null || string.IsNullOrEmpty(response.Value?.SerialNumber))
                    {
                        // The alert names the last value tried, which is the parsed serial if a
                        // retry happened.
                        await Shell.Current.DisplayAlert(Translator.GetTranslation("UnknownSerialNumber"), string.Format(Translator.GetTranslation("UnknownSerialNumberDesc"), rawBarcode), "OK");

                        continue;
                    }

                    // Each serial is allocated with quantity 1, using whichever value the lookup
                    // matched.
                    var command = StockTransactionLineSerialBatchAddCommand.Create(DocEntry, LineNum, 1, rawBarcode, StockTransferEnum.StockTransferDraft, PickMode.RemoveSingleItem);

                    await FlurlSapClient.Call<StockTransactionLineSerialBatchAddResponse>("api/StockTransaction/LineAddSerialBatch", command, false, true);
                }
            }

            if (Item.ManagementMethod == ManagementMethodEnum.Batch)
            {
                await LoadBatchLines();
            }

            if (Item.ManagementMethod == ManagementMethodEnum.Serial)
            {
                await LoadSerialLines();
            }

            // Reloads the header as well, so Item and the capped Quantity reflect the new
            // allocations.
            await LoadHeaderData();

            // Clearing Selection stops the next RefreshData from replaying the same scan.
            Selection = null!;

        }
        catch (Exception ex)
        {
            await Shell.Current.DisplayAlert("Error", ex.Message, "OK");
        }

    }

    async Task LoadHeaderData()
    {
        // Loads this line's details from the draft document.
        var query = StockTransactionDetailQuery.Create(DocEntry, LineNum, StockTransferEnum.StockTransferDraft);
        var response = await FlurlSapClient.Call<StockTransactionDetailResponse>("api/StockTransaction/Detail", query, true, true);

        if (response == null)
            return;

        Item = _mapper.Map(response.Value);

        // Caps the quantity at stock on hand: OnHand 3 with line Quantity 5 gives 3.
        if (Item.OnHand < Item.Quantity)
            Quantity = Item.OnHand;
        else
            Quantity = Item.Quantity;
    }

    async Task LoadBatchLines()
    {
        var query = StockTransactionBatchLinesQuery.Create(DocEntry, StockTransferEnum.StockTransferDraft, LineNum, false);
        var response = await FlurlSapClient.Call<StockTransactionBatchLinesResponse>("api/StockTransaction/BatchLines", query, true, true);

        if (response == null)
            return;

        // Replaces the whole collection, so the bound list updates through the property change.
        BatchLines = new ObservableCollection<StockTransferBatchLineDto>(response.Values);
    }

    async Task LoadSerialLines()
    {
        var query = StockTransactionSerialLinesQuery.Create(DocEntry, StockTransferEnum.StockTransferDraft, LineNum);
        var response = await FlurlSapClient.Call<StockTransactionSerialLinesResponse>("api/StockTransaction/SerialLines", query, true, true);

        if (response == null)
            return;

        // Same pattern as LoadBatchLines, for serial allocations.
        SerialLines = new ObservableCollection<StockTransferSerialLineDto>(response.Values);
    }

    [RelayCommand]
    public void Scan() => Scanner.Scan();

    [RelayCommand]
    public async Task Action()
    {
        switch (Item.ManagementMethod)
        {
            case ManagementMethodEnum.Classic:
                // With OnHand 4 and Quantity 6, an alert is shown, Quantity is reset to 4 and
                // nothing is posted.
                if (Quantity > Item.OnHand)
                {
                    await Shell.Current.DisplayAlert("Speichern abgebrochen", $"Ihre Eingabe überschreitet den aktuellen Lagerbestand von {Item.OnHand:0} Artikel!", "Abbrechen");
                    Quantity = Item.OnHand;

                    IsBusy = false;
                    return;
                }

                var line = new OrderItemsLine()
                {
                    PosNumber = Item.LineNum,
                    ItemCode = Item.ItemCode,
                    Quantity = Quantity
                };

                var command = StockTransactionLineAddCommand.Create(Item.FromWarehouse, Item.ToWarehouse, line, StockTransferEnum.StockTransferDraft);
                var response = await FlurlSapClient.Call<StockTransactionLineAddResponse>("api/StockTransaction/LineAdd", command, false, true);

                // Only an HTTP 200 response leaves the page; otherwise the user stays here with
                // the entered quantity.
                if (response?.ResponseStatus == System.Net.HttpStatusCode.OK)
                    await Shell.Current.GoToAsync("..?selection=");

                break;
            case ManagementMethodEnum.Batch:
                await Shell.Current.GoToEncodedAsync($"{nameof(BatchNumbersSearchPage)}?code={Item.ItemCode}&itemName={Item.ItemName}&warehouse={Item.FromWarehouse}");
                break;
            case ManagementMethodEnum.Serial:
                await Shell.Current.GoToEncodedAsync($"{nameof(SerialNumbersSearchPage)}?code={Item.ItemCode}&itemName={Item.ItemName}&warehouse={Item.FromWarehouse}");
                break;
        }

        IsBusy = false;


    }

    /// <summary>
    /// After confirmation, removes the whole line and returns to the previous page without checking
    /// the response.
    /// </summary>
    [RelayCommand]
    public async Task Delete()
    {
        var result = await Shell.Current.DisplayAlert(Translator.GetTranslation("RemoveItem"), string.Format(Translator.GetTranslation("RemoveItemDesc"), Item.ItemCode), Translator.GetTranslation("Continue"), Translator.GetTranslation("Cancel"));

        if (result)
        {
            var command = StockTransactionLineRemoveCommand.Create();
            command.DocEntry = Item.DocEntry;
            command.PosNumber = Item.LineNum;
            // -1 is passed as the serial/batch line number here. The row commands below pass the
            // allocation's own LineNum instead.
            command.SerialBatchLineNum = -1;
            command.ItemCode = Item.ItemCode;
            command.StockTransferType = StockTransferEnum.StockTransferDraft;

            await FlurlSapClient.Call<StockTransactionLineRemoveResponse>("api/StockTransaction/LineRemove", command, false, true);

            await Shell.Current.GoToAsync("..?selection=");
        }
    }

    [RelayCommand]
    public async Task BatchButtonPressed(StockTransferBatchLineDto batch)
    {
        var result = await Shell.Current.DisplayAlert(Translator.GetTranslation("RemoveBatch"), string.Format(Translator.GetTranslation("RemoveBatchDesc"), batch.BatchNumber), Translator.GetTranslation("Continue"), Translator.GetTranslation("Cancel"));

        if (result)
        {
            var command = StockTransactionLineRemoveCommand.Create();
            command.DocEntry = Item.DocEntry;
            command.PosNumber = Item.LineNum;
            command.SerialBatchLineNum = batch.LineNum;
            command.ItemCode = Item.ItemCode;
            command.StockTransferType = StockTransferEnum.StockTransferDraft;

            await FlurlSapClient.Call<StockTransactionLineRemoveResponse>("api/StockTransaction/LineRemove", command, false, true);

            await LoadBatchLines();
        }
    }

    [RelayCommand]
    public async Task SerialButtonPressed(StockTransferSerialLineDto serial)
    {
        var result = await Shell.Current.DisplayAlert(Translator.GetTranslation("RemoveSerial"), string.Format(Translator.GetTranslation("RemoveSerialDesc"), serial.SerialNumber), Translator.GetTranslation("Continue"), Translator.GetTranslation("Cancel"));

        if (result)
        {
            var command = StockTransactionLineRemoveCommand.Create();
            command.DocEntry = Item.DocEntry;
            command.PosNumber = Item.LineNum;
            command.SerialBatchLineNum = serial.LineNum;
            command.ItemCode = Item.ItemCode;
            command.StockTransferType = StockTransferEnum.StockTransferDraft;

            await FlurlSapClient.Call<StockTransactionLineRemoveResponse>("api/StockTransaction/LineRemove", command, false, true);

            await LoadSerialLines();
        }
    }
}
