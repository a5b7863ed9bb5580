/*
 * Edits or creates one serial-number record for an item and sends it to the SAP API as part of a
 * goods receipt (invoice type), a picklist or an inventory count. RefreshData decides the mode:
 * with no Code it starts from a blank detail, otherwise it loads the existing serial by ItemCode
 * and Code. That choice is kept in _inEditMode, which then selects both the save command (edit
 * versus count/add) and how many Shell levels to pop afterwards. Scans feed ItemDetail through the
 * GS1 helper, so the navigation properties and RefreshData must be in place before Scan or Save is
 * used.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using PrineVia.Core;
using Logistics.Helpers;
using Logistics.Interfaces;
using Logistics.Models;
using Logistics.Pages.General;
using Logistics.Services;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace Logistics.Pages.General
{
    public partial class SerialNumberEditPageModel : BaseViewModel
    {
        /// <summary>
        /// Converts the ItemBySerial response value into the editable ItemDetail in RefreshData.
        /// </summary>
        private readonly LegacyMapper _mapper;
        /// <summary>
        /// True only after an existing serial was loaded; it makes Save send the SerialBatchEdit
        /// command and makes navigation go back two levels instead of one.
        /// </summary>
        private bool _inEditMode;

        /// <summary>
        /// The toolkit generates the public ItemDetail property from this field and raises change
        /// notifications, so the form updates when scans or RefreshData replace values.
        /// </summary>
        [ObservableProperty]
        public ItemSerialNumberDetailExtDto itemDetail;

        /// <summary>
        /// Serial number to edit; null or empty puts the page in create mode.
        /// </summary>
        public string Code { get; internal set; }
        public string ItemCode { get; internal set; }
        public int DocEntry { get; internal set; }
        /// <summary>
        /// Picks the branch in Save; Invoice, Picklist and InventoryCounting are handled, and any
        /// other value makes Save do nothing.
        /// </summary>
        public SapObjectTypeEnum SapObjectType { get; internal set; }
        public int PosNumber { get; internal set; }
        public int DraftPosNumber { get; internal set; }
        public int DraftEntry { get; internal set; }
        /// <summary>
        /// Sent as SerialBatchLineNum, and only by the edit commands.
        /// </summary>
        public int LineNum { get; internal set; }
        /// <summary>
        /// Used only by the inventory counting request.
        /// </summary>
        public int BinLocation { get; internal set; }
        /// <summary>
        /// Used only by the goods receipt count request.
        /// </summary>
        public string Warehouse { get; internal set; }
        /// <summary>
        /// Together with an Invoice object type, sets the fourth flag of the ItemBySerial query.
        /// </summary>
        public bool IsReturn { get; internal set; }
        /// <summary>
        /// Sent only with the inventory counting request.
        /// </summary>
        public string ItemBarcode { get; internal set; }
        public string MeasureUnitCode { get; internal set; }

        public SerialNumberEditPageModel(FlurlBrabevoClient flurlClientBrabevo, FlurlSapClient flurlClientSap, banditoth.MAUI.Multilanguage.Interfaces.ITranslator translator, LegacyMapper mapper, IBarcodeService barcodeService) : base(flurlClientBrabevo, flurlClientSap, translator, barcodeService)
        {
            _mapper = mapper;
        }

        /// <summary>
        /// Builds ItemDetail before the page is shown, either as a blank record or from the server.
        /// </summary>
        protected override async Task<bool> RefreshData(OriginEnum origin)
        {
            if (string.IsNullOrEmpty(Code))
            {
                // A new detail is created with the translator, so nothing from an earlier serial
                // is kept.
                ItemDetail = new ItemSerialNumberDetailExtDto(Translator);
                _inEditMode = false;
            }
            else
            {
                // The flag is true for invoices or returns; the query itself is always created
                // with the Picklist object type, whatever SapObjectType is.
                var request = ItemBySerialQuery.Create(ItemCode, Code, false, SapObjectType == SapObjectTypeEnum.ObjectTypeInvoice || IsReturn, false, -1, 0, SapObjectTypeEnum.ObjectTypePicklist);
                var response = await FlurlSapClient.Call<ItemSerialResponse>("api/Item/ItemBySerial", request, true, true);
                // A null response returns false and leaves ItemDetail and _inEditMode as they
                // were.
                if (response == null)
                    return false;

                ItemDetail = _mapper.Map(response.Value);
                _inEditMode = true;
            }

            return true;
        }

        /// <summary>
        /// Edit mode goes back two levels and create mode one; the empty selection parameter is
        /// handed to the page that is returned to.
        /// </summary>
        protected override async Task GoBackInvoked()
        {
            if (_inEditMode)
            {
                await Shell.Current.GoToAsync("../..?selection=");
            }
            else
            {
                await Shell.Current.GoToAsync("..?selection=");
            }
        }

        [RelayCommand]
        public void Scan()
        {
            // Starts the scanner; the result arrives later in ScanReceived.
            Scanner.Scan();
        }

        /// <summary>
        /// Fills ItemDetail from a scanned barcode, and any exception is shown in an alert instead
        /// of being thrown.
        /// </summary>
        protected override async Task ScanReceived(BarcodeScanner.Mobile.BarcodeResult scan)
        {
            try
            {
                GS1.AnalyzeScan(scan);
                // An empty buffer after analysis means no GS1 data was found, so the whole raw
                // scan is taken as the serial number.
                if (GS1.Buffer.Count == 0)
                {
                    var sn = GS1.GetRawScan();

                    ItemDetail.SerialNumber = sn;
                }
                else
                {
                    // Each field is read from the GS1 buffer by its code, and its current value is
                    // passed in too; "17|15" and "21|240" hand several codes for one field.
                    ItemDetail.ManufacturerSerialNumber = GS1.GetScan("00", ItemDetail.ManufacturerSerialNumber);
                    ItemDetail.LotNumber = GS1.GetScan("10", ItemDetail.LotNumber);
                    ItemDetail.ManufacturDate = GS1.GetScan("11", ItemDetail.ManufacturDate);
                    ItemDetail.InDate = GS1.GetScan("13", ItemDetail.InDate);
                    ItemDetail.ExpirationDate = GS1.GetScan("17|15", ItemDetail.ExpirationDate);
                    ItemDetail.SerialNumber = GS1.GetScan("21|240", ItemDetail.SerialNumber);
                }
            }
            catch (Exception ex)
            {
                await Shell.Current.DisplayAlert("Error", ex.Message, "OK");
            }
        }

        /// <summary>
        /// Sends the detail with the command that matches the object type and mode, and navigates
        /// back only when the response status is OK; on a null or failed response the page stays
        /// open with its data.
        /// </summary>
        [RelayCommand]
        public async Task Save()
        {
            // For invoice documents the goods receipt endpoints are used.
            if (SapObjectType == SapObjectTypeEnum.ObjectTypeInvoice)
            {
                if (_inEditMode)
                {
                    // Edit mode changes the serial at the existing SerialBatchLineNum instead of
                    // counting a new unit.
                    var request = GoodsReceiptSerialBatchEditCommand.Create(PosNumber, DocEntry, SapObjectType, DraftPosNumber, DraftEntry);
                    request.SerialBatchNum = ItemDetail.SerialNumber;
                    request.SerialBatchLineNum = LineNum;
                    request.SerialNumberDetail = new ItemSerialNumberDetail()
                    {
                        SerialNumber = ItemDetail.SerialNumber,
                        ExpirationDate = ItemDetail.ExpirationDate,
                        InDate = ItemDetail.InDate,
                        GuaranteeStart = ItemDetail.GuaranteeStart,
                        GuaranteeEnd = ItemDetail.GuaranteeEnd,
                        ManufacturerSerialNumber = ItemDetail.ManufacturerSerialNumber,
                        ManufacturDate = ItemDetail.ManufacturDate,
                        Notes = ItemDetail.Notes
                    };

                    var response = await FlurlSapClient.Call<GoodsReceiptSerialBatchEditResponse>("api/GoodsReceipt/SerialBatchEdit", request, false, true);

                    // The null check covers a failed call, and leaving two levels matches the
                    // extra page opened in edit mode.
                    if (response?.ResponseStatus == HttpStatusCode.OK)
                    {
                        await Shell.Current.GoToAsync("../..");
                    }
                }
                else
                {
                    // Create mode counts one unit in single mode for the warehouse and unit of
                    // measure that were passed to the page.
                    var request = GoodsReceiptLineCountCommand.Create(ItemCode, 1, CountMode.Single, PosNumber, DocEntry, SapObjectType, -1, -1, DraftPosNumber, DraftEntry, Warehouse, MeasureUnitCode);
                    // The serial goes both in SerialBatchNum and in the detail object, as in the
                    // other branches.
                    request.SerialBatchNum = ItemDetail.SerialNumber;
                    request.SerialNumberDetail = new ItemSerialNumberDetail()
                    {
                        SerialNumber = ItemDetail.SerialNumber,
                        ExpirationDate = ItemDetail.ExpirationDate,
                        InDate = ItemDetail.InDate,
                        LotNumber = ItemDetail.LotNumber,
                        GuaranteeStart = ItemDetail.GuaranteeStart,
                        GuaranteeEnd = ItemDetail.GuaranteeEnd,
                        ManufacturerSerialNumber = ItemDetail.ManufacturerSerialNumber,
                        ManufacturDate = ItemDetail.ManufacturDate,
                        Notes = ItemDetail.Notes
                    };

                    var response = await FlurlSapClient.Call<GoodsReceiptLineCountResponse>("api/GoodsReceipt/LineCount", request, false, true);

                    if (response?.ResponseStatus == HttpStatusCode.OK)
                    {
                        // One level back, because in create mode this page was opened straight
                        // from the document line.
                        await Shell.Current.GoToAsync("..");
                    }
                }
            }
            else if (SapObjectType == SapObjectTypeEnum.ObjectTypePicklist)
            {
                if (_inEditMode)
                {
                    // Edit for a picklist line, built the same way as the goods receipt edit.
                    var request = PicklistSerialBatchEditCommand.Create(PosNumber, DocEntry, SapObjectType, DraftPosNumber, DraftEntry);
                    request.SerialBatchNum = ItemDetail.SerialNumber;
                    request.SerialBatchLineNum = LineNum;
                    request.SerialNumberDetail = new ItemSerialNumberDetail()
                    {
                        SerialNumber = ItemDetail.SerialNumber,
                        ExpirationDate = ItemDetail.ExpirationDate,
                        InDate = ItemDetail.InDate,
                        GuaranteeStart = ItemDetail.GuaranteeStart,
                        GuaranteeEnd = ItemDetail.GuaranteeEnd,
                        ManufacturerSerialNumber = ItemDetail.ManufacturerSerialNumber,
                        ManufacturDate = ItemDetail.ManufacturDate,
                        Notes = ItemDetail.Notes
                    };

                    var response = await FlurlSapClient.Call<PicklistSerialBatchEditResponse>("api/Picklist/SerialBatchEdit", request, false, true);

                    if (response?.ResponseStatus == HttpStatusCode.OK)
                    {
                        await Shell.Current.GoToAsync("../..");
                    }
                }
                else
                {
                    // The picklist count passes -1 where the goods receipt count passes 1, and
                    // takes no warehouse.
                    var request = PicklistLineCountCommand.Create(ItemCode, -1, PickMode.Single, PosNumber, DocEntry, SapObjectType, -1, -1, DraftPosNumber, DraftEntry, MeasureUnitCode);
                    request.SerialBatchNum = ItemDetail.SerialNumber;
                    request.SerialNumberDetail = new ItemSerialNumberDetail()
                    {
                        SerialNumber = ItemDetail.SerialNumber,
                        ExpirationDate = ItemDetail.ExpirationDate,
                        InDate = ItemDetail.InDate,
                        LotNumber = ItemDetail.LotNumber,
                        GuaranteeStart = ItemDetail.GuaranteeStart,
                        GuaranteeEnd = ItemDetail.GuaranteeEnd,
                        ManufacturerSerialNumber = ItemDetail.ManufacturerSerialNumber,
                        ManufacturDate = ItemDetail.ManufacturDate,
                        Notes = ItemDetail.Notes
                    };

                    var response = await FlurlSapClient.Call<PicklistLineCountResponse>("api/Picklist/LineCount", request, false, true);

                    if (response?.ResponseStatus == HttpStatusCode.OK)
                    {
                        // As in the goods receipt branch, only an OK response closes the page.
                        await Shell.Current.GoToAsync("..");
                    }
                }
            }
            else if (SapObjectType == SapObjectTypeEnum.ObjectTypeInventoryCounting)
            {
                // Inventory counting has no edit branch; every save adds a count of 1 at
                // BinLocation, whatever _inEditMode is.
                var request = InventoryCountingAddCommand.Create(DocEntry, ItemCode, 1, BinLocation);
                request.Barcode = ItemBarcode;
                request.CountMode = CountMode.Single;
                request.SerialBatchNum = ItemDetail.SerialNumber;
                request.SerialNumberDetail = new ItemSerialNumberDetail()
                {
                    SerialNumber = ItemDetail.SerialNumber,
                    ExpirationDate = ItemDetail.ExpirationDate,
                    InDate = ItemDetail.InDate,
                    LotNumber = ItemDetail.LotNumber,
                    GuaranteeStart = ItemDetail.GuaranteeStart,
                    GuaranteeEnd = ItemDetail.GuaranteeEnd,
                    ManufacturerSerialNumber = ItemDetail.ManufacturerSerialNumber,
                    ManufacturDate = ItemDetail.ManufacturDate,
                    Notes = ItemDetail.Notes
                };
                // Asks the server to create the serial when it does not exist yet.
                request.CreateNewSerialBatch = true;

                var response = await FlurlSapClient.Call<InventoryCountingAddResponse>("api/Inventory/CountingAdd", request, false, true);

                if (response?.ResponseStatus == HttpStatusCode.OK)
                {
                    // Only one level back, even when the page was opened in edit mode.
                    await Shell.Current.GoToAsync("..");
                }
            }
        }
    }
}
