/*
 * Declares inventory counting operations: reading counting lists, their lines and their serial or
 * batch lines, checking whether an item is already on a list, creating and extending counting
 * documents, moving items between lists, kanban additions, and warehouse and bin location lookups.
 */
namespace PrineVia.Core;

public interface IInventorySapRepository : IRepository
{
    Task<List<CountingListDto>> GetCountingListsAsync(InventoryCountingListsQuery request);
    /// <summary>
    /// Shares InventoryCountingListsQuery with GetCountingListsAsync, so one query object gives
    /// both the list and its count.
    /// </summary>
    Task<int> GetCountingListsCountAsync(InventoryCountingListsQuery request);
    Task<CountingListDetailDto> GetCountingListDetailAsync(InventoryCountingListDetailQuery request);
    Task<List<CountingLineDto>> GetCountingLinesAsync(InventoryCountingLinesQuery request);
    Task<CountingLineDto> GetCountingLineAsync(InventoryCountingLineQuery request);
    Task<List<CountingBatchLineDto>> GetCountingBatchLinesAsync(InventoryCountingBatchLinesQuery request);
    Task<List<CountingSerialLineDto>> GetCountingSerialLinesAsync(InventoryCountingSerialLinesQuery request);
    Task<ExistingCountingLine> CheckIfItemAlreadyInCountingList(InventoryCheckIfItemAlreadyInCountingListQuery request);

    /// <summary>
    /// AddCounting is the one synchronous member here; it returns its response directly rather than
    /// a Task.
    /// </summary>
    InventoryCountingAddResponse AddCounting(InventoryCountingAddCommand command);
    Task<InventoryCountingCreateResponse> CreateCounting(InventoryCountingCreateCommand command);

    Task<InventoryCountingAddLineResponse> AddLine(InventoryCountingAddLineCommand command);

    Task<List<WarehouseDto>> GetWarehouseListAsync(WarehouseQuery request);

    Task<List<BinLocationDto>> GetBinLocationListAsync(BinLocationQuery request);

    Task<InventoryKanbanAddResponse> KanbanAdd(InventoryKanbanAddCommand command);

    Task<InventoryMoveCountingListItemResponse> MoveCountingListItem(InventoryMoveCountingListItemCommand command);
}
