/*
 * Declares item master data access: three xCACHE_FILE string properties, item lookup by code in
 * short or full form, searches and scans, create, update, upsert, barcode and item tree changes,
 * prices, stock, batch and serial details, units of measure and label printing.
 */
using System.Threading.Tasks;

namespace PrineVia.Core;

public interface IItemRepository : IRepository
{
    string xCACHE_FILE_ITEMS { get; }
    string xCACHE_FILE_ITEMS_ALL { get; }
    string xCACHE_FILE_ITEMS_STOCK { get; }
    /// <summary>
    /// onlyValid defaults to true when omitted.
    /// </summary>
    Task<List<string>> ItemsAll(bool onlyValid = true);
    /// <summary>
    /// Defaults when omitted: onlyAvailableSerialBatch false, strategy None, whsCode empty; Item
    /// below adds a compact flag, also false by default.
    /// </summary>
    Task<ItemDetailShortDto> ItemShort(string itemCode, bool onlyAvailableSerialBatch = false, GoodsDistributionStrategyEnum goodsDistributionStrategy = GoodsDistributionStrategyEnum.None, string whsCode = "");
    Task<ItemDetailDto> Item(string itemCode, bool compact = false, bool onlyAvailableSerialBatch = false, GoodsDistributionStrategyEnum goodsDistributionStrategy = GoodsDistributionStrategyEnum.None, string whsCode = "");
    Task<List<ItemListDto>> ItemSearch(ItemSearchQuery command);
    /// <summary>
    /// ItemSearchScan returns a single string, while ItemSearch returns a list of ItemListDto.
    /// </summary>
    Task<string> ItemSearchScan(ItemSearchScanQuery command);
    Task<List<ItemListDto>> ItemListAsync(ItemListQuery command);
    Task<ItemAddResponse> ItemAddAsync(ItemAddCommand command);
    Task<ItemUpdateResponse> ItemUpdateAsync(ItemUpdateCommand command);
    Task<ItemUpsertResponse> ItemUpsertAsync(ItemUpsertCommand command);
    Task<ItemUpdateBarcodeResponse> ItemUpdateBarcodeAsync(ItemUpdateBarcodeCommand command);
    Task<ItemtreeAddResponse> ItemTreeAddAsync(ItemTreeAddCommand command);
    Task<List<ItemPrice>> ItemPricesByItemCode(string itemCode);
    Task<ItemPrice> ItemPriceByItemCode(string itemCode, int pricelist);
    Task<ItemStockDto> ItemStockByItemCode(string itemCode);
    Task<ItemBatchNumberDetail> ItemBatchDetail(ItemByBatchQuery request);
    Task<List<ItemBatchNumberDetail>> ItemBatchnumbers(ItemBatchQuery query);
    Task<ItemSerialNumberDetail> ItemSerialDetail(ItemBySerialQuery request);
    Task<List<ItemSerialNumberDetail>> ItemSerialNumbers(ItemSerialNumbersQuery query);

    Task<List<ItemMeasureUnitDto>> MeasureUnits(string itemCode);

    /// <summary>
    /// PrintLabel is synchronous and returns a plain ResponseBase rather than a typed response.
    /// </summary>
    ResponseBase PrintLabel(string itemCode, int amount);
}
