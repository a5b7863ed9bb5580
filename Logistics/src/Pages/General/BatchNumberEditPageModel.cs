/*
 * Lets a user enter a batch-numbered quantity for one item line, either a new batch or an existing
 * one, and saves it to the SAP backend as a goods receipt, picklist or inventory counting entry.
 * The caller must set the init-only-style properties (Code, ItemCode, DocEntry, SapObjectType,
 * Quantity and so on) before RefreshData runs. RefreshData builds ItemDetail and sets InEditMode.
 * ScanReceived fills ItemDetail from a GS1 or plain barcode, and Save picks a command and endpoint
 * from SapObjectType and InEditMode. On success, Save and GoBackInvoked pop two pages in edit mode
 * and one page otherwise.
 */
using BarcodeScanner.Mobile;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using PrineVia.Core;
using Logistics.Helpers;
using Logistics.Interfaces;
using Logistics.Models;
using Logistics.Services;
using System;
using System.Globalization;
using System.Net;
using System.Threading.Tasks;

namespace Logistics.Pages.General
{
    public partial class BatchNumberEditPageModel : BaseViewModel
    {
        /// <summary>
        /// Used only in edit mode, to turn the server's batch lookup into the
        /// ItemBatchNumberDetailExtDto the page binds to.
        /// </summary>
        private readonly LegacyMapper _mapper;

        public BatchNumberEditPageModel(
            FlurlBrabevoClient flurlClientBrabevo,
            FlurlSapClient flurlClientSap,
            banditoth.MAUI.Multilanguage.Interfaces.ITranslator translator,
            LegacyMapper mapper,
            IBarcodeService barcodeService): base(flurlClientBrabevo, flurlClientSap, translator, barcodeService)
        {
            _mapper = mapper;
        }

        protected override async Task<bool> RefreshData(OriginEnum origin)
        {
            // An empty Code means a new batch entry with blank details; a non-empty Code means an
            // existing batch that is loaded from the server and edited.
            if (string.IsNullOrEmpty(Code))
            {
                // The limit is taken from the signed Quantity. For example, Quantity -5 gives a
                // limit of -5, which Save compares against the negated user entry.
                if (IsReturn)
                    maxReturnQuantity = Quantity;

                // The form always shows a positive quantity; for returns, Save reapplies the
                // negative sign.
                ItemDetail = new ItemBatchNumberDetailExtDto(Translator) { Quantity = Math.Abs(Quantity) };
                InEditMode = false;
            }
            else
            {
                // The fourth argument is true for goods receipts and for returns.
                var query = ItemByBatchQuery.Create(ItemCode, Code, false, (SapObjectType == SapObjectTypeEnum.GoodsReceiptPO || IsReturn), "", "", false, -1, 0, SapObjectTypeEnum.Picklist);
                var result = await FlurlSapClient.Call<ItemBatchResponse>("api/Item/ItemByBatch", query, true, true);
                // A failed lookup returns false and leaves ItemDetail and InEditMode as they were.
                if (result == null)
                    return false;
                ItemDetail = _mapper.Map(result.Value);
                // The page's own Quantity replaces whatever quantity the lookup returned, again
                // without its sign.
                ItemDetail.Quantity = Math.Abs(Quantity);
                InEditMode = true;
            }

            return true;
        }

        protected override async Task GoBackInvoked()
        {
            // The pop depth matches the one Save uses after a successful save in the same mode.
            // Both paths pass an empty selection query parameter back.
            if (InEditMode)
                await Shell.Current.GoToAsync("../..?selection=");
            else
                await Shell.Current.GoToAsync("..?selection=");
        }

        [ObservableProperty]
        public ItemBatchNumberDetailExtDto itemDetail;

        /// <summary>
        /// Batch number of an existing line; it is empty or null when a new batch is being added.
        /// </summary>
        public string Code { get; internal set; }
        public string ItemCode { get; internal set; }
        public int DocEntry { get; internal set; }
        public SapObjectTypeEnum SapObjectType { get; internal set; }
        public int PosNumber { get; internal set; }
        public int DraftPosNumber { get; internal set; }
        public int DraftEntry { get; internal set; }
        /// <summary>
        /// Sent only by the goods receipt and picklist edit commands, to identify the batch line
        /// being changed.
        /// </summary>
        public int LineNum { get; internal set; }
        /// <summary>
        /// Used only by the inventory counting command.
        /// </summary>
        public int BinLocation { get; internal set; }
        public double Quantity { get; internal set; }
        public string Warehouse { get; internal set; }
        /// <summary>
        /// Unlike the other inputs, this can be set publicly; only inventory counting sends it.
        /// </summary>
        public string ItemBarcode { get; set; }
        public bool IsReturn { get; internal set; }
        public string MeasureUnitCode { get; internal set; }

        /// <summary>
        /// Set only for returns in new mode; otherwise it stays 0.
        /// </summary>
        public double maxReturnQuantity = 0;

        [ObservableProperty]
        public bool inEditMode;

        [RelayCommand]
        public void Scan()
        {
            // This only starts the scanner; ItemDetail is filled in ScanReceived.
            Scanner.Scan();
        }

        protected override async Task ScanReceived(BarcodeResult scan)
        {
            try
            {
                // An empty buffer after analysis means no GS1 application identifiers were found,
                // so the whole scan is taken as the batch number.
                GS1.AnalyzeScan(scan);

                if (GS1.Buffer.Count == 0)
                {
                    // Non-GS1 Barcode
                    var newValue = GS1.GetRawScan();
                    // The batch number is overwritten before the prompt, so cancelling the prompt
                    // keeps the new batch but leaves the quantity unchanged.
                    ItemDetail.BatchNumber = newValue;
                    // The numeric prompt accepts at most four characters and starts with the page
                    // Quantity formatted in the current culture. Input that is not a number makes
                    // double.Parse throw, and the catch below shows the error.
                    var input = await Shell.Current.DisplayPromptAsync($"Charge '{newValue}'", Translator.GetTranslation("HowManyLots"), "OK", "Cancel", maxLength: 4, keyboard: Keyboard.Numeric, initialValue: Quantity.ToString(CultureInfo.CurrentCulture));
                    if (string.IsNullOrEmpty(input))
                        return;
                    ItemDetail.Quantity = double.Parse(input);
                }
                else
                {
                    // Standard GS1 application identifiers are used: 00 SSCC, 10 batch/lot, 11
                    // production date, 13 packaging date, 17 expiry or 15 best-before, and 37
                    // count. Each call also receives the field's current value.
                    ItemDetail.ManufacturerSerial = GS1.GetScan("00", ItemDetail.ManufacturerSerial);
                    ItemDetail.BatchNumber = GS1.GetScan("10", ItemDetail.BatchNumber);
                    ItemDetail.ManufacturDate = GS1.GetScan("11", ItemDetail.ManufacturDate);
                    ItemDetail.InDate = GS1.GetScan("13", ItemDetail.InDate);
                    ItemDetail.ExpirationDate = GS1.GetScan("17|15", ItemDetail.ExpirationDate);
                    ItemDetail.Quantity = GS1.GetScan("37", ItemDetail.Quantity);

                    // A zero quantity after GS1 parsing means no usable count was found, so the
                    // user is asked for one.
                    if(ItemDetail.Quantity == 0)
                    {
                        // The prompt title shows the parsed batch number, or the raw scan if none
                        // was parsed.
                        var newValue = ItemDetail.BatchNumber ?? GS1.GetRawScan();
                        var input = await Shell.Current.DisplayPromptAsync($"Charge '{newValue}'", Translator.GetTranslation("HowManyLots"), "OK", "Cancel", maxLength: 4, keyboard: Keyboard.Numeric, initialValue: Quantity.ToString());
                        if (string.IsNullOrEmpty(input))
                            return;
                        ItemDetail.Quantity = double.Parse(input);
                    }
                }

                // Quantities from the prompt or from GS1 are stored positive; the sign for returns
                // is handled only in Save.
                ItemDetail.Quantity = Math.Abs(ItemDetail.Quantity);
            }
            catch (Exception ex)
            {
                // Any failure, including a bad number in the prompt, only shows an alert. Fields
                // assigned before the exception keep their new values.
                await Shell.Current.DisplayAlert("Error", ex.Message, "OK");
            }
        }

        [RelayCommand]
        public async Task Save()
        {
            #region Goods Receipt
            // Only goods receipt, picklist and inventory counting are handled; for any other
            // SapObjectType, Save does nothing.
            if (SapObjectType == SapObjectTypeEnum.GoodsReceiptPO)
            {
                if (InEditMode)
                {
                    // Edit commands point at the existing batch line through LineNum and send the
                    // possibly changed batch number with it.
                    var command = GoodsReceiptSerialBatchEditCommand.Create(PosNumber, DocEntry, SapObjectType, DraftPosNumber, DraftEntry);
                    command.SerialBatchNum = ItemDetail.BatchNumber;
                    command.SerialBatchLineNum = LineNum;
                    // The same ItemDetail-to-ItemBatchNumberDetail copy is repeated in every
                    // branch, so a new detail field has to be added in all four places.
                    command.BatchNumberDetail = new ItemBatchNumberDetail
                    {
                        BatchNumber = ItemDetail.BatchNumber,
                        Quantity = ItemDetail.Quantity,
                        ExpirationDate = ItemDetail.ExpirationDate,
                        InDate = ItemDetail.InDate,
                        LotNumber = ItemDetail.LotNumber,
                        ManufacturerSerial = ItemDetail.ManufacturerSerial,
                        ManufacturDate = ItemDetail.ManufacturDate,
                        Notes = ItemDetail.Notes
                    };

                    var result = await FlurlSapClient.Call<GoodsReceiptSerialBatchEditResponse>("api/GoodsReceipt/SerialBatchEdit", command, false, true);
                    // Navigation happens only on an HTTP 200 result. A null result or any other
                    // status keeps the page open with the entered values.
                    if (result?.ResponseStatus == HttpStatusCode.OK)
                        await Shell.Current.GoToAsync("../..");
                }
                else
                {
                    // A new line count carries the warehouse and measure unit of the line.
                    var command = GoodsReceiptLineCountCommand.Create(ItemCode, ItemDetail.Quantity, CountMode.Regular, PosNumber, DocEntry, SapObjectType, -1, -1, DraftPosNumber, DraftEntry, Warehouse, MeasureUnitCode);
                    command.SerialBatchNum = ItemDetail.BatchNumber;
                    command.BatchNumberDetail = new ItemBatchNumberDetail
                    {
                        BatchNumber = ItemDetail.BatchNumber,
                        Quantity = ItemDetail.Quantity,
                        ExpirationDate = ItemDetail.ExpirationDate,
                        InDate = ItemDetail.InDate,
                        LotNumber = ItemDetail.LotNumber,
                        ManufacturerSerial = ItemDetail.ManufacturerSerial,
                        ManufacturDate = ItemDetail.ManufacturDate,
                        Notes = ItemDetail.Notes
                    };

                    var result = await FlurlSapClient.Call<GoodsReceiptLineCountResponse>("api/GoodsReceipt/LineCount", command, false, true);
                    if (result?.ResponseStatus == HttpStatusCode.OK)
                        await Shell.Current.GoToAsync("..");
                }

            }
            #endregion
            #region Picklist
            else if (SapObjectType == SapObjectTypeEnum.Picklist)
            {
                if (InEditMode)
                {
                    var command = PicklistSerialBatchEditCommand.Create(PosNumber, DocEntry, SapObjectType, DraftPosNumber, DraftEntry);
                    command.SerialBatchNum = ItemDetail.BatchNumber;
                    command.SerialBatchLineNum = LineNum;
                    command.BatchNumberDetail = new ItemBatchNumberDetail
                    {
                        BatchNumber = ItemDetail.BatchNumber,
                        Quantity = ItemDetail.Quantity,
                        ExpirationDate = ItemDetail.ExpirationDate,
                        InDate = ItemDetail.InDate,
                        LotNumber = ItemDetail.LotNumber,
                        ManufacturerSerial = ItemDetail.ManufacturerSerial,
                        ManufacturDate = ItemDetail.ManufacturDate,
                        Notes = ItemDetail.Notes
                    };
                    var result = await FlurlSapClient.Call<PicklistSerialBatchEditResponse>("api/Picklist/SerialBatchEdit", command, false, true);
                    if (result?.ResponseStatus == HttpStatusCode.OK)
                        await Shell.Current.GoToAsync("../..");
                }
                else
                {
                    // Returns are checked only when a new picklist line is added; edit mode sends
                    // the quantity as entered.
                    if (IsReturn)
                    {
                        
                        // Here the stored quantity becomes negative. With maxReturnQuantity -5, an
                        // entry of 7 becomes -7, which is below -5, so saving is refused. An entry
                        // of 3 becomes -3 and is accepted.
                        ItemDetail.Quantity = Math.Abs(ItemDetail.Quantity) * -1;
                        if (ItemDetail.Quantity < maxReturnQuantity)
                        {
                            // After a refusal, ItemDetail.Quantity stays negative, and a later
                            // save negates the absolute value again.
                            await Shell.Current.DisplayAlert(Translator.GetTranslation("SaveCancelled"), string.Format(Translator.GetTranslation("EntryFallsShortOfMaxLots"), maxReturnQuantity), Translator.GetTranslation("Cancel"));
                            return;
                        }
                    }

                    // Unlike the goods receipt count, this command gets no warehouse.
                    var command = PicklistLineCountCommand.Create(ItemCode, ItemDetail.Quantity, PickMode.Regular, PosNumber, DocEntry, SapObjectType, -1, -1, DraftPosNumber, DraftEntry, MeasureUnitCode, -1, "", -1);

                    command.SerialBatchNum = ItemDetail.BatchNumber;
                    command.BatchNumberDetail = new ItemBatchNumberDetail
                    {
                        BatchNumber = ItemDetail.BatchNumber,
                        Quantity = ItemDetail.Quantity,
                        ExpirationDate = ItemDetail.ExpirationDate,
                        InDate = ItemDetail.InDate,
                        LotNumber = ItemDetail.LotNumber,
                        ManufacturerSerial = ItemDetail.ManufacturerSerial,
                        ManufacturDate = ItemDetail.ManufacturDate,
                        Notes = ItemDetail.Notes
                    };
                    var result = await FlurlSapClient.Call<PicklistLineCountResponse>("api/Picklist/LineCount", command, false, true);
                    if (result?.ResponseStatus == HttpStatusCode.OK)
                        await Shell.Current.GoToAsync("..");
                }
            }
            #endregion
            #region Inventory Counting
            else if (SapObjectType == SapObjectTypeEnum.InventoryCounting)
            {
                // Inventory counting has no edit path. It always sends a new entry for the bin
                // location and the scanned item barcode.
                var command = InventoryCountingAddCommand.Create(DocEntry, ItemCode, ItemDetail.Quantity, BinLocation);
                command.Barcode = ItemBarcode;
                command.CountMode = CountMode.Regular;
                command.SerialBatchNum = ItemDetail.BatchNumber;
                command.BatchNumberDetail = new ItemBatchNumberDetail
                {
                    BatchNumber = ItemDetail.BatchNumber,
                    Quantity = ItemDetail.Quantity,
                    ExpirationDate = ItemDetail.ExpirationDate,
                    InDate = ItemDetail.InDate,
                    LotNumber = ItemDetail.LotNumber,
                    ManufacturerSerial = ItemDetail.ManufacturerSerial,
                    ManufacturDate = ItemDetail.ManufacturDate,
                    Notes = ItemDetail.Notes
                };
                // Lets the backend create the batch if it does not exist yet.
                command.CreateNewSerialBatch = true;
                var result = await FlurlSapClient.Call<InventoryCountingAddResponse>("api/Inventory/CountingAdd", command, false, true);
                // Counting always pops one page, whatever InEditMode is.
                if (result?.ResponseStatus == HttpStatusCode.OK)
                    await Shell.Current.GoToAsync("..");
            }
            #endregion
        }
    }
}
