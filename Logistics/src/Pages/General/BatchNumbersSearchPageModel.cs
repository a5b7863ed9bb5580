/*
 * Lists one item's batch numbers for a warehouse and document line, fetched from the SAP service,
 * and returns a chosen batch to the page that opened it. Callers set the item code and context
 * properties; a refresh or a search then runs LoadBatchNumbersAsync, which builds a query, calls
 * the service and replaces BatchNumbers with the mapped result. Pressing a batch navigates back
 * one level with its number as the selection query value.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using PrineVia.Core;
using Logistics.Helpers;
using Logistics.Interfaces;
using Logistics.Models;
using Logistics.Services;
using banditoth.MAUI.Multilanguage.Interfaces;
using System.Collections.ObjectModel;


namespace Logistics.Pages.General;

public partial class BatchNumbersSearchPageModel : BaseViewModel
{
    private readonly LegacyMapper _mapper;

    [ObservableProperty] public string code;
    [ObservableProperty] public string itemName;
    [ObservableProperty] public ObservableCollection<ItemBatchNumberExtDto> batchNumbers;

    public BatchNumbersSearchPageModel(FlurlBrabevoClient flurlClientBrabevo, FlurlSapClient flurlClientSap, LegacyMapper mapper,
        ITranslator translator, IBarcodeService barcodeService) : base(flurlClientBrabevo, flurlClientSap, translator, barcodeService)
    {
        _mapper = mapper;
    }

    /// <summary>
    /// These are read on every load, so they should be assigned before the page refreshes or
    /// searches.
    /// </summary>
    public string Warehouse { get; internal set; }
    public string MeasureUnitCode { get; internal set; }
    public int DocEntry { get; internal set; }
    public int PosNumber { get; internal set; }
    public SapObjectTypeEnum SapObjectType { get; internal set; }



    protected override async Task<bool> RefreshData(OriginEnum origin)
    {
        // A refresh sends no search expression, unlike PerformSearch.
        return await LoadBatchNumbersAsync();
    }

    [RelayCommand]
    public async Task PerformSearch(string expression)
    {
        await LoadBatchNumbersAsync(expression);
    }

    private async Task<bool> LoadBatchNumbersAsync(string searchString = "")
    {
        try
        {
            // A null unit code or search text becomes an empty string before going into the query.
            var batchQuery = ItemBatchQuery.Create(Code, true, GoodsDistributionStrategyEnum.Invalid, Warehouse, MeasureUnitCode ?? string.Empty, searchString ?? string.Empty, true, PosNumber, DocEntry, SapObjectType);

            var response = await FlurlSapClient.Call<ItemBatchNumbersResponse>("api/Item/ItemBatchNumbers", batchQuery, true, true);

            // A null response or any exception returns false and leaves BatchNumbers unchanged.
            if (response is null)
                return false;

            var batchNumbersInternal = _mapper.Map(response.BatchNumbers) ?? new List<ItemBatchNumberDetailExtDto>();

            // Assigning a new collection raises the generated property change, so the bound list
            // shows the new rows.
            BatchNumbers = new ObservableCollection<ItemBatchNumberExtDto>(batchNumbersInternal);

            return true;
        }
        catch (Exception exception)
        {
            Console.WriteLine(exception);
            return false;
        }
    }

    [RelayCommand]
    public async Task BatchButtonPressed(string batchNumber)
    {
        await Shell.Current.GoToAsync($"..?selection={batchNumber}");
    }
}
