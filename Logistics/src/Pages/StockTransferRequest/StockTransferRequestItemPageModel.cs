/*
 * Drives the detail screen for one line of a stock transfer request, identified by DocEntry and
 * LineNum. RefreshData does one of two things: it loads the line from the SAP API and switches the
 * view into classic, batch or serial mode by the item's management method, or, when a Selection
 * value was handed in, it feeds that value through ScanReceived as if it had been scanned. Scans
 * are parsed with the GS1 helper and checked against the API, then booked as batch or serial
 * entries, after which the entry lists and the header are reloaded. Commands save a classic
 * quantity, open the batch or serial search pages, and remove either the whole line or single
 * batch and serial entries. Each return to the previous page passes an empty selection parameter.
 */
using BarcodeScanner.Mobile;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using PrineVia.Core;
using Flurl;
using Logistics.Helpers;
using Logistics.Interfaces;
using Logistics.Models;
using Logistics.Pages.General;
using Logistics.Services;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using System.Collections.ObjectModel;
using System.Net;

namespace Logistics.Pages.StockTransferRequest;

public partial class StockTransferRequestItemPageModel : BaseViewModel
{
    /// <summary>
    /// Turns the detail API value into the StockTransferItemLineExtDto held in Item; only
    /// LoadHeaderData uses it.
    /// </summary>
    private readonly LegacyMapper _mapper;

    /// <summary>
    /// Current line as last loaded; it stays null until LoadHeaderData succeeds once, and the
    /// commands dereference it without a check, so they rely on RefreshData having loaded it first.
    /// </summary>
    [ObservableProperty]
    public StockTransferItemLineExtDto item;

    /// <summary>
    /// Document key sent in every query and add command, together with LineNum; both must be set
    /// before RefreshData runs.
    /// </summary>
    public int DocEntry { get; internal set; }

    public int LineNum { get; internal set; }

    /// <summary>
    /// Raw scan text handed over from another page; when non-empty, RefreshData processes it as a
    /// scan instead of doing the normal load, and ScanReceived sets it back to null at the end of a
    /// run that throws no exception.
    /// </summary>
    public string Selection { get; internal set; }

    [ObservableProperty]
    public ObservableCollection<StockTransferBatchLineDto> batchLines;

    [ObservableProperty]
    public ObservableCollection<StockTransferSerialLineDto> serialLines;

    /// <summary>
    /// Quantity to transfer for classic items, preset by LoadHeaderData to the smaller of stock on
    /// hand and requested quantity, and checked again against stock in Action.
    /// </summary>
    [ObservableProperty]
    public double quantity;

    /// <summary>
    /// View mode flags; the header path of RefreshData sets exactly one of the three to true, and
    /// the page starts in classic mode.
    /// </summary>
    [ObservableProperty]
    public bool itemClassic = true;

    [ObservableProperty]
    public bool itemBatch;

    [ObservableProperty]
    public bool itemSerial;

    /// <summary>
    /// Translated caption for the button bound to Action, matching the current mode.
    /// </summary>
    [ObservableProperty]
    public string actionButtonDesc;

    public StockTransferRequestItemPageModel(FlurlBrabevoClient flurlClientBrabevo, FlurlSapClient flurlClientSap, LegacyMapper mapper, banditoth.MAUI.Multilanguage.Interfaces.ITranslator translator, IBarcodeService barcodeService)
         : base(flurlClientBrabevo, flurlClientSap, translator, barcodeService)
    {        
        _mapper = mapper;
    } 

    /// <summary>
    /// Returns false only when the normal path could not load the header; the scan path always
    /// returns true because ScanReceived catches its own exceptions.
    /// </summary>
    protected override async Task<bool> RefreshData(OriginEnum origin)
    {
        if (string.IsNullOrEmpty(Selection))
        {
            // Kopf-Daten laden

            await LoadHeaderData();

            if (Item is null) return false;

            // Any method other than Batch or Serial falls to the classic layout with a Save
            // caption.
            switch (Item.ManagementMethod)
            {
                case ManagementMethodEnum.Batch:
                    ItemClassic = false;
                    ItemBatch = true;
                    ItemSerial = false;
                    ActionButtonDesc = Translator.GetTranslation("SearchBatch");
                    // Chargen-Positionen anzeigen
                    await LoadBatchLines();
                    break;

                case ManagementMethodEnum.Serial:
                    ItemClassic = false;
                    ItemBatch = false;
                    ItemSerial = true;
                    ActionButtonDesc = Translator.GetTranslation("SearchSerial");
                    // Serien-Positionen anzeigen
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
            // Wraps the handed-over text as a Code128 text barcode so it goes through the same
            // parsing as a camera scan; the value may hold several codes joined by '|'.
            var result = new BarcodeResult
            {
                BarcodeFormat = BarcodeFormats.Code128,
                BarcodeType = BarcodeTypes.Text,
                RawValue = Selection
            };

            await ScanReceived(result);
        }
        
        return true;
    }

    /// <summary>
    /// Opens the stock info detail page for the current item code.
    /// </summary>
    [RelayCommand]
    public async Task Info()
    {
        // zur Artikelinformation wechseln
        await Shell.Current.GoToEncodedAsync($"StockInfoItemDetailPage?code={Item.ItemCode}");
    }

    protected override async Task GoBackInvoked()
    {
        // eine Seite zurück (den Stack beachten, es gibt viele Wege auf diese Seite, daher beim Zurückgehen immer Selection leeren)
        await Shell.Current.GoToAsync("..?selection=");
    }

    protected override async Task ScanReceived(BarcodeResult scans)
    {        
        try
        {         
            // Several codes can arrive in one value separated by '|', and each is parsed and
            // booked on its own; for example, 'A|B' gives two passes through the loop.
            var scannedCodes = scans.RawValue.Split('|');

            foreach (var scannedCode in scannedCodes)
            {
             
                // GetRawScan and GetScan take no scan argument, so they read what this AnalyzeScan
                // call stored for the current code.
                GS1.AnalyzeScan(new BarcodeResult { BarcodeFormat = BarcodeFormats.Code128, BarcodeType = BarcodeTypes.Text, RawValue = scannedCode});

                var code = GS1.GetRawScan();

                if (Item.ManagementMethod == ManagementMethodEnum.Batch)
                {
                    // ist der Artikel ein Chargenartikel, prüfen ob die Charge am Lager existiert

                    var batch = GS1.GetScan("10", code);

                    // GS1 application identifier 37 is a count of units; when it is absent, the
                    // default 0 makes the code below offer the whole batch stock instead.
                    var suggestQty = GS1.GetScan("37", 0d);

                    // Chargendaten abrufen

                    var batchquery = ItemByBatchQuery.Create(Item.ItemCode, batch, false, false, "", "", false , -1, 0, SapObjectTypeEnum.InventoryTransfer);
                    var batchresponse = await FlurlSapClient.Call<ItemBatchResponse>("api/Item/ItemByBatch", batchquery, true);

                    // A null response and a NotFound status both count as an unknown batch;
                    // nothing is booked for this code, and the loop moves on to the next one.
                    if (batchresponse == null || batchresponse.ResponseStatus == HttpStatusCode.NotFound)
                    {                        
                        await Shell.Current.DisplayAlert(Translator.GetTranslation("UnknownBatchNumber"), string.Format(Translator.GetTranslation("UnknownBatchNumberDesc"), batch), "OK");                        
                    }
                    else
                    {
                        if (suggestQty == 0)
                        {
                            // Chrage hat eine freie Anzahl - die gesammte Anzahl aus der Charge anbieten
                            suggestQty = batchresponse.Value.Quantity;
                        }

                        string result;

                        // Prompts until the user cancels or enters a whole number from 1 up to the
                        // batch stock. Example with stock 12: 15 shows the exceeds-stock alert and
                        // resets the suggestion to 12, 2.5 fails int.TryParse and shows the
                        // invalid alert, 0 is invalid, and 5 leaves the loop. The prompt accepts
                        // at most 4 characters.
                        while (true)
                        {
                            result = await Shell.Current.DisplayPromptAsync(batch ?? "", Translator.GetTranslation("HowManyLots"), "OK", "Cancel", null, 4, Keyboard.Numeric, suggestQty.ToString());

                            if (string.IsNullOrEmpty(result)) break; // abbrechen gedrückt

                            if (Convert.ToDouble(result) > batchresponse.Value.Quantity)
                            {
                                await Shell.Current.DisplayAlert(Translator.GetTranslation("SaveCancelled"), string.Format(Translator.GetTranslation("EntryExceedsStock"), batchresponse.Value.Quantity), Translator.GetTranslation("Cancel"));
                                suggestQty = batchresponse.Value.Quantity;
                            }
                            else if (Convert.ToDouble(result) <= 0 || !int.TryParse(result, out _))
                            {
                                await Shell.Current.DisplayAlert(Translator.GetTranslation("InvalidQuantity"), Translator.GetTranslation("InvalidQuantityDesc"), Translator.GetTranslation("OK"));
                            }
                            else
                            {
                                break;
                            }
                        }

                        // An empty result means the prompt was cancelled, so nothing is booked for
                        // this batch.
                        if (!string.IsNullOrEmpty(result))
                        {
                            // The loop only exits with a non-empty value after int.TryParse
                            // succeeded, so this parse gets a valid whole number.
                            var resultAsInt = int.Parse(result);

                            // der Artikel ist angelegt, Charge in SerialBatch-Tabelle schreiben (wenn für die Charge am Artikel noch kein Lagerbestand vorhanden ist)

                            var cmd = StockTransactionLineSerialBatchAddCommand.Create(DocEntry, LineNum, resultAsInt, batch, StockTransferEnum.StockTransferRequest, PickMode.NoPick);
                            // The batch is booked in NoPick mode; the lists reloaded after the
                            // loop show what the server actually stored.
                            var addresponse = await FlurlSapClient.Call<StockTransactionLineSerialBatchAddResponse>("api/StockTransaction/LineAddSerialBatch", cmd);
                        }
                    }
                            
                }
                else if (Item.ManagementMethod == ManagementMethodEnum.Serial)
                {
                    // ist der Artikel ein Serienartikel, prüfen ob die Serie am Lager existiert
                    var serial = GS1.GetScan("21|240", code);

                    // Seriennummerndaten abrufen

                    var serialquery = ItemBySerialQuery.Create(Item.ItemCode, serial, false, false, false, -1, 0, SapObjectTypeEnum.InventoryTransfer, "");
                    // The serial is read through the identifier list '21|240'; the query then
                    // checks that this serial exists for the item.
                    var serialresponse = await FlurlSapClient.Call<ItemSerialResponse>("api/Item/ItemBySerial", serialquery, true);

                    if (serialresponse == null || serialresponse.ResponseStatus == HttpStatusCode.NotFound)
                    {
                        // The alert shows the whole raw scan, not only the extracted serial.
                        await Shell.Current.DisplayAlert(Translator.GetTranslation("UnknownSerialNumber"), string.Format(Translator.GetTranslation("UnknownSerialNumberDesc"), code), "OK");
                    }
                    else
                    {
                        // der Artikel ist angelegt, Serie in SerialBatch-Tabelle schreiben (wenn für die Serie am Artikel noch kein Lagerbestand vorhanden ist)

                        var cmd = StockTransactionLineSerialBatchAddCommand.Create(DocEntry, LineNum, 1, serial, StockTransferEnum.StockTransferRequest, PickMode.NoPick);
                        // Each serial counts as exactly one unit.
                        var addresponse = await FlurlSapClient.Call<StockTransactionLineSerialBatchAddResponse>("api/StockTransaction/LineAddSerialBatch", cmd);                        
                    }

                }
                                
            }
            
            // The lists are reloaded once after all codes have been processed, not once per code.
            if (Item.ManagementMethod == ManagementMethodEnum.Batch)
            {
                // gelesene Charge im Grid anzeigen
                await LoadBatchLines();
            }

            if (Item.ManagementMethod == ManagementMethodEnum.Serial)
            {
                // gelesene Serie im Grid anzeigen
                await LoadSerialLines();
            }

            // auch die Kopf-Daten aktualisieren
            await LoadHeaderData();

            // Clearing this keeps the next RefreshData from replaying the same scan; an exception
            // skips this line.
            Selection = null;
        }
        catch (Exception ex)
        {
            // Any failure while parsing, prompting or calling the API stops the remaining codes
            // and shows the exception message.
            await Shell.Current.DisplayAlert("Error", ex.Message, "OK");
        }
    }

    private async Task LoadHeaderData()
    {
        var query = StockTransactionDetailQuery.Create(DocEntry, LineNum, StockTransferEnum.StockTransferRequest);
        var response = await FlurlSapClient.Call<StockTransactionDetailResponse>("api/StockTransaction/Detail", query, true);

        // On a null response Item keeps its previous value, so RefreshData returns false only when
        // no line was ever loaded.
        if (response is null) return;

        Item = _mapper.Map(response.Value);

        // Example: OnHand 3 and requested 5 give Quantity 3; OnHand 8 and requested 5 give
        // Quantity 5.
        if (Item.OnHand < Item.Quantity)
        {
            Quantity = Item.OnHand;
        }
        else
        {
            Quantity = Item.Quantity;
        }        
    }
    
    private async Task LoadBatchLines()
    {
        var query = StockTransactionBatchLinesQuery.Create(DocEntry, StockTransferEnum.StockTransferRequest, LineNum, false); // RemainingQuantity -> irrelevant wenn noPick
        var response = await FlurlSapClient.Call<StockTransactionBatchLinesResponse>("api/StockTransaction/BatchLines", query, true);
        if (response is null) return;
        // Replaces the whole collection so the bound grid refreshes; a null response above leaves
        // the old list in place.
        BatchLines = new ObservableCollection<StockTransferBatchLineDto>(response.Values);
    }

    private async Task LoadSerialLines()
    {
        var query = StockTransactionSerialLinesQuery.Create(DocEntry, StockTransferEnum.StockTransferRequest, LineNum);
        var response = await FlurlSapClient.Call<StockTransactionSerialLinesResponse>("api/StockTransaction/SerialLines", query, true);
        if (response is null) return;
        // Replaces the whole collection so the grid refreshes; a null response leaves the old list
        // in place.
        SerialLines = new ObservableCollection<StockTransferSerialLineDto>(response.Values);
    }

    [RelayCommand]
    public void Scan()
    {
        // Starts the scanner supplied by the base view model.
        Scanner.Scan();
    }

    [RelayCommand]
    public async Task Action()
    {
        // Only the Classic case books anything here; Batch and Serial open search pages, and other
        // values do nothing.
        switch (Item.ManagementMethod)
        {
            case ManagementMethodEnum.Classic:

                // Example: OnHand 4 and Quantity 6 show the alert and reset Quantity to 4; the
                // user must press the button again to save. IsBusy is cleared here because the
                // return skips the reset at the end.
                if (Quantity > Item.OnHand)
                {
                    await Shell.Current.DisplayAlert("Speichern abgebrochen", $"Ihre Eingabe überschreitet den aktuellen Lagerbestand von {Item.OnHand:0} Artikel!", "Abbrechen");
                    Quantity = Item.OnHand;
                    IsBusy = false;
                    return;
                }

                // normale Artikel --> speichern
                var line = new OrderItemsLine
                {
                    PosNumber = Item.LineNum,
                    ItemCode = Item.ItemCode,
                    Quantity = Quantity
                };

                // Classic lines are booked with PickMode.Direct, whereas batch and serial entries
                // in ScanReceived use NoPick.
                var cmd = StockTransactionLineAddCommand.Create(Item.FromWarehouse, Item.ToWarehouse, line, StockTransferEnum.StockTransferRequest, PickMode.Direct);
                var response = await FlurlSapClient.Call<StockTransactionLineAddResponse>("api/StockTransaction/LineAdd", cmd);

                // On any other status or a null response, the page stays open with the entered
                // quantity.
                if (response?.ResponseStatus == HttpStatusCode.OK)
                {
                    // zurück zur vorigen Seite
                    await Shell.Current.GoToAsync("..?selection=");
                }
                break;

            case ManagementMethodEnum.Batch:

                // Chargen-Artikel, zur Chargensuche wechseln
                 await Shell.Current.GoToEncodedAsync($"{nameof(BatchNumbersSearchPage)}?code={Item.ItemCode}&itemName={Item.ItemName}&warehouse={Item.FromWarehouse}");
                break;

            case ManagementMethodEnum.Serial:

                // Serien-Artikel, zur Serienlisten wechseln
                await Shell.Current.GoToEncodedAsync($"{nameof(SerialNumbersSearchPage)}?code={Item.ItemCode}&itemName={Item.ItemName}&warehouse={Item.FromWarehouse}");
                break;
            
        }

        // Clears the busy state on the batch, serial and classic-save paths.
        IsBusy = false;
    }

    [RelayCommand]
    public async Task Delete()
    {
        // Removing the item needs explicit confirmation; a cancelled dialog leaves everything
        // unchanged.
        bool answer = await Shell.Current.DisplayAlert(Translator.GetTranslation("RemoveItem"), string.Format(Translator.GetTranslation("RemoveItemDesc"), Item.ItemCode), Translator.GetTranslation("Continue"), Translator.GetTranslation("Cancel"));

        if (answer)
        {
            var cmd = StockTransactionLineRemoveCommand.Create();

            cmd.DocEntry = Item.DocEntry;
            cmd.PosNumber = Item.LineNum;
            cmd.SerialBatchLineNum = -1; // Artikel komplett löschen
            cmd.ItemCode = Item.ItemCode;
            cmd.StockTransferType = StockTransferEnum.StockTransferRequest;

            // The page is left whatever the response is.
            var response = await FlurlSapClient.Call<StockTransactionLineRemoveResponse>("api/StockTransaction/LineRemove", cmd);

            // zurück zur vorigen Seite
            await Shell.Current.GoToAsync("..?selection=");
        }
    }

   [RelayCommand]
    public async Task BatchButtonPressed(StockTransferBatchLineDto batch)
    {
        var answer = await Shell.Current.DisplayAlert(Translator.GetTranslation("RemoveBatch"), string.Format(Translator.GetTranslation("RemoveBatchDesc"), batch.BatchNumber), Translator.GetTranslation("Continue"), Translator.GetTranslation("Cancel"));

        if (answer)
        {
            var cmd = StockTransactionLineRemoveCommand.Create();

            cmd.DocEntry = Item.DocEntry;
            cmd.PosNumber = Item.LineNum;
            // Uses the entry's own LineNum so that only this batch row is removed from the line,
            // unlike the -1 in Delete, which removes the whole item.
            cmd.SerialBatchLineNum = batch.LineNum;
            cmd.ItemCode = Item.ItemCode;
            cmd.StockTransferType = StockTransferEnum.StockTransferRequest;

            var response = await FlurlSapClient.Call<StockTransactionLineRemoveResponse>("api/StockTransaction/LineRemove", cmd);

            // Chargenliste neu aufbauen (damit gelöschter Eintrag aus der Liste verschwindet)
            await LoadBatchLines();
        }
    }

    [RelayCommand]
    public async Task SerialButtonPressed(StockTransferSerialLineDto serial)
    {
        var answer = await Shell.Current.DisplayAlert(Translator.GetTranslation("RemoveSerial"), string.Format(Translator.GetTranslation("RemoveSerialDesc"), serial.SerialNumber), Translator.GetTranslation("Continue"), Translator.GetTranslation("Cancel"));

        if (answer)
        {
            var cmd = StockTransactionLineRemoveCommand.Create();

            cmd.DocEntry = Item.DocEntry;
            cmd.PosNumber = Item.LineNum;
            // Uses the serial entry's LineNum, so only this one serial is removed from the line.
            cmd.SerialBatchLineNum = serial.LineNum;
            cmd.ItemCode = Item.ItemCode;
            cmd.StockTransferType = StockTransferEnum.StockTransferRequest;

            var response = await FlurlSapClient.Call<StockTransactionLineRemoveResponse>("api/StockTransaction/LineRemove", cmd);

            // gelöschte Seriennummer aus der im Grid dargestellten Liste löschen
            await LoadSerialLines();
        }
    }
}
