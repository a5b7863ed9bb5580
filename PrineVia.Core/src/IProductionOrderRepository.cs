/*
 * Declares production order reads for lists, headers, lines and single items, commands that
 * release, adjust quantity, add lines, output, delete quantity and finish, and time tracking reads
 * plus start, end and line-done steps.
 */
using System.Collections.Generic;

namespace PrineVia.Core;

public interface IProductionOrderRepository : IRepository
{
    Task<List<ProductionOrderDto>> ProductionOrdersAsync(ProductionOrdersQuery query);
    Task<ProductionOrderDetailDto> ProductionOrderDetailAsync(ProductionOrderDetailQuery query);

    Task<List<ItemLinesDto>> ProductionOrderLinesAsync(ProductionOrderLinesQuery request);

    /// <summary>
    /// Returns the same ItemLinesDto type as each entry of ProductionOrderLinesAsync.
    /// </summary>
    Task<ItemLinesDto> ProductionOrderItemDetailAsync(ProductionOrderItemDetailQuery query);
    
    Task<ProductionOrderReleaseResponse> ProductionOrderRelease(ProductionOrderReleaseCommand command);
    Task<ProductionOrderAdjustQuantityResponse> ProductionOrderAdjustQuantity(ProductionOrderAdjustQuantityCommand command);
    Task<ProductionOrderLineAddResponse> ProductionOrderLineAdd(ProductionOrderLineAddCommand command);
    Task<ProductionOrderDoneResponse> ProductionOrderDoneAsync(ProductionOrderDoneCommand query);
    Task<ProductionOrderDeleteQuantityResponse> ProductionOrderDeleteQuantity(ProductionOrderDeleteQuantityCommand command);
    Task<ProductionOrderLineOutputResponse> ProductionOrderLineOutput(ProductionOrderLineOutputCommand command);
    Task<TimeTrackingDetailDto> TimeTrackingAsync(TimeTrackingQuery query);
    Task<List<TimeTrackingDto>> StartTimeTrackingAsync(TimeTrackingStartTimeQuery query);
    Task<List<TimeTrackingDto>> EndTimeTrackingAsync(TimeTrackingEndTimeQuery query);
    Task<TimeTrackingLineDoneResponse> TimeTrackingLineDoneAsync(TimeTrackingLineDoneQuery query);
    /// <summary>
    /// Generic header lookup by docEntry with T chosen by the caller; the return is annotated T?,
    /// so callers should allow a null result.
    /// </summary>
    Task<T?> GetProductionHeadByProductionNumber<T>(int docEntry);
}
