/*
 * View model for a page showing one batch number of an item. Navigation sets the public properties
 * first. RefreshData then fetches the batch from the SAP client's ItemByBatch endpoint and maps it
 * into ItemDetail. Edit opens the edit page and passes the same identifiers on. Remove calls the
 * goods-receipt or the picklist remove endpoint, depending on SapObjectType, and returns to the
 * previous page once the call succeeds.
 */
using System.Net;
using CommunityToolkit.Mvvm.Input;
using PrineVia.Core;
using banditoth.MAUI.Multilanguage.Interfaces;
using Logistics.Models;
using Logistics.Services;
using Logistics.Interfaces;
using Logistics.Helpers;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Logistics.Pages.General;

public partial class BatchNumberDetailPageModel : BaseViewModel
{
    /// <summary>
    /// Converts the API's batch value into the ItemBatchNumberDetailExtDto bound as ItemDetail.
    /// </summary>
    private readonly LegacyMapper _mapper;

    [ObservableProperty] public bool removeable;

    [ObservableProperty] public bool editable;

    [ObservableProperty] public ItemBatchNumberDetailExtDto itemDetail;
    
    public string ItemCode { get; internal set; }
    public string Code { get; internal set; }
    public int DocEntry { get; internal set; }
    public SapObjectTypeEnum SapObjectType { get; internal set; }
    public int PosNumber { get; internal set; }
    public int DraftPosNumber { get; internal set; }
    public int DraftEntry { get; internal set; }
    public int LineNum { get; internal set; }
    public double Quantity { get; internal set; }
    public int PicklistEntry { get; internal set; }
    public int PackageNum { get; internal set; }

    public bool IsReturn { get; internal set; }
    public BatchNumberDetailPageModel(FlurlBrabevoClient flurlClientBrabevo,
        FlurlSapClient flurlClientSap, LegacyMapper mapper,
        ITranslator translator, IBarcodeService barcodeService) : base(flurlClientBrabevo, flurlClientSap, translator, barcodeService)
    {
        _mapper = mapper;
    }

    protected override async Task<bool> RefreshData(OriginEnum origin)
    {
        // A line counts as a return when the object type is RETURN or the IsReturn flag is set;
        // the query is built with this value.
        var isGoodsReceiptReturn = SapObjectType == SapObjectTypeEnum.RETURN || IsReturn;
        var query = ItemByBatchQuery.Create(ItemCode, Code, false, isGoodsReceiptReturn, "", "", false, -1, 0,
            SapObjectTypeEnum.POS);
        var response =
            await FlurlSapClient.Call<ItemBatchResponse>("api/Item/ItemByBatch", query, true, true);

        // On a null response, ItemDetail and Editable keep their previous values and the refresh
        // reports false.
        if (response == null)
            return false;
        
        Editable = SapObjectType == SapObjectTypeEnum.RETURN || IsReturn;
        // The page's own quantity replaces the server's before mapping. For a return it is always
        // negative: 5 and -5 both become -5. Otherwise it passes through unchanged.
        response.Value.Quantity = IsReturn ? Math.Abs(Quantity) * -1 : Quantity;
        ItemDetail = _mapper.Map(response.Value);
        return true;
    }

    /// <summary>
    /// Pops one page and hands the previous page an empty selection parameter.
    /// </summary>
    protected override async Task GoBackInvoked() => await Shell.Current.GoToAsync($"..?selection=", animate: true);

    [RelayCommand]
    public async Task Edit()
    {
        await Shell.Current.GoToEncodedAsync(
            $"{nameof(BatchNumberEditPage)}?code={Code}&itemcode={ItemCode}&pos={PosNumber}&docEntry={DocEntry}" +
            $"&objType={SapObjectType}&draftPosNumber={DraftPosNumber}&draftEntry={DraftEntry}" +
            $"&lineNum={LineNum}&qty={Quantity}&isReturn={IsReturn}");
    }

    [RelayCommand]
    public async Task Remove()
    {
        // Only SapObjectType picks the goods-receipt path here; IsReturn alone leads to the
        // picklist branch.
        if (SapObjectType == SapObjectTypeEnum.RETURN)
        {
            var command = GoodsReceiptLineRemoveSerialBatchCommand.Create(Code, PosNumber, DocEntry,
                DraftPosNumber, DraftEntry, SapObjectType);

            var response =
                await FlurlSapClient.Call<GoodsReceiptLineRemoveSerialBatchResponse>(
                    "api/GoodsReceipt/LineRemoveSerialBatch", command, false, true);

            // Any status other than OK, or a null response, leaves the page open.
            if (response?.ResponseStatus == HttpStatusCode.OK)
                await Shell.Current.GoToAsync($"..?selection=", animate: true);
        }
        
        else
        {
            var command = PicklistLineRemoveSerialBatchCommand.Create(Code, PosNumber, DocEntry,
                SapObjectType, DraftPosNumber, DraftEntry, PicklistEntry);
            // PackageNum is set on the command apart from Create's arguments.
            command.PackageNum = PackageNum;

            var response =
                await FlurlSapClient.Call<PicklistLineRemoveSerialBatchResponse>(
                    "api/Picklist/LineRemoveSerialBatch", command, false, true);

            if (response?.ResponseStatus == HttpStatusCode.OK)
                await Shell.Current.GoToAsync($"..?selection=", animate: true);
        }
    }
}
