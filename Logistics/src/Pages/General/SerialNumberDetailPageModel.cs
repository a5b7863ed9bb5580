/*
 * View model for a page that shows one serial number of an item, loaded through the SAP client,
 * and lets the user open it for editing or remove it. The context properties (item code, serial
 * code, document entry, positions, object type, return flag) must be set before RefreshData runs,
 * because the query and both commands read them. RefreshData queries "api/Item/ItemBySerial", maps
 * the result into ItemDetail and sets Editable. Edit passes the same context on to the edit page.
 * Remove picks the goods-receipt or picklist endpoint by object type and navigates back only on an
 * OK response.
 */
using Logistics.Helpers;
using Logistics.Interfaces;
using Logistics.Models;
using Logistics.Services;
using System.Net;
using banditoth.MAUI.Multilanguage.Interfaces;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using PrineVia.Core;

namespace Logistics.Pages.General;

public partial class SerialNumberDetailPageModel : BaseViewModel
{
    private readonly LegacyMapper _mapper;

    public string ItemCode { get; internal set; }
    public string Code { get; internal set; }
    public int DocEntry { get; internal set; }
    public SapObjectTypeEnum SapObjectType { get; internal set; }
    public int PosNumber { get; internal set; }

    public int DraftPosNumber { get; internal set; }

    public int DraftEntry { get; internal set; }
    public int LineNum { get; internal set; }
    public int PicklistEntry { get; internal set; }
    public int PackageNum { get; internal set; }

    public bool IsReturn { get; internal set; }

    [ObservableProperty]
    public bool removeable = false;

    [ObservableProperty]
    public bool editable = false;

    [ObservableProperty]
    public ItemSerialNumberDetailExtDto itemDetail;

    public SerialNumberDetailPageModel(FlurlBrabevoClient flurlClientBrabevo ,FlurlSapClient flurlClientSap, LegacyMapper mapper, ITranslator translator, IBarcodeService barcodeService) : base(flurlClientBrabevo, flurlClientSap, translator, barcodeService)
    {
        _mapper = mapper;
    }

    protected override async Task<bool> RefreshData(OriginEnum origin)
    {
        // The fourth argument is true for purchase delivery notes or returns, the same condition
        // that sets Editable below.
        ItemBySerialQuery query = ItemBySerialQuery.Create(ItemCode, Code, false, SapObjectType == SapObjectTypeEnum.oPurchaseDeliveryNotes || IsReturn, false, -1, 0, SapObjectTypeEnum.oOrders, "");
        
        var response = await FlurlSapClient.Call<ItemSerialResponse>("api/Item/ItemBySerial", query, true, true);

        // A null response leaves ItemDetail and Editable as they were and reports failure by
        // returning false.
        if (response is null)
        {
            return false;
        }

        // For example, an order line with IsReturn false stays read-only, while a purchase
        // delivery note is editable even when it is not a return.
        Editable = SapObjectType == SapObjectTypeEnum.oPurchaseDeliveryNotes || IsReturn;
        ItemDetail = _mapper.Map(response.Value);

        return true;
    }

    protected override async Task GoBackInvoked()
    {
        // Going back passes an empty selection query parameter to the previous page.
        await Shell.Current.GoToAsync($"..?selection=", true);
    }

    [RelayCommand]
    public async Task Edit()
    {
        // PicklistEntry and PackageNum are not passed to the edit page; only the values in this
        // query string travel with it.
        await Shell.Current.GoToEncodedAsync($@"{nameof(SerialNumberEditPage)}?code={Code}&itemcode={ItemCode}&pos={PosNumber}&docEntry={DocEntry}&objType={SapObjectType}&draftPosNumber={DraftPosNumber}&draftEntry={DraftEntry}&lineNum={LineNum}&isReturn={IsReturn}");
    }

    [RelayCommand]
    public async Task Remove()
    {
        // Purchase delivery notes are removed through the goods-receipt endpoint; every other
        // object type goes through the picklist endpoint, which also takes the picklist entry and
        // package number.
        if (SapObjectType == SapObjectTypeEnum.oPurchaseDeliveryNotes)
        {
            GoodsReceiptLineRemoveSerialBatchCommand command = GoodsReceiptLineRemoveSerialBatchCommand.Create(Code, PosNumber, DocEntry, DraftPosNumber, DraftEntry, SapObjectType);
            GoodsReceiptLineRemoveSerialBatchResponse response = await FlurlSapClient.Call<GoodsReceiptLineRemoveSerialBatchResponse>($@"api/GoodsReceipt/LineRemoveSerialBatch", command, false, true);

            // A null or non-OK response keeps the user on this page.
            if (response?.ResponseStatus == HttpStatusCode.OK)
            {
                await Shell.Current.GoToAsync($"..?selection=", true);
            }
        }
        else
        {
            PicklistLineRemoveSerialBatchCommand command = PicklistLineRemoveSerialBatchCommand.Create(Code, PosNumber, DocEntry, SapObjectType, DraftPosNumber, DraftEntry, PicklistEntry);
            // PackageNum is not an argument of Create, so it is assigned on the command
            // afterwards.
            command.PackageNum = PackageNum;
            PicklistLineRemoveSerialBatchResponse response = await FlurlSapClient.Call<PicklistLineRemoveSerialBatchResponse>($@"api/Picklist/LineRemoveSerialBatch", command, false, true);

            if (response?.ResponseStatus == HttpStatusCode.OK)
            {
                await Shell.Current.GoToAsync($"..?selection=", true);
            }
        }
    }
}
