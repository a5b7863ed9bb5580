/*
 * Declares service call reads for the list, header, lines and one line item, plus commands that
 * adjust quantity, add a line and delete a quantity.
 */
using System.Collections.Generic;

namespace PrineVia.Core;

public interface IServiceCallRepository : IRepository
{
    Task<List<ServiceCallDto>> ServiceCallsAsync(ServiceCallsQuery query);   
    Task<ServiceCallDetailDto> ServiceCallDetailAsync(ServiceCallDetailQuery query);

    /// <summary>
    /// Lines use ItemLinesDto, the same type as production order lines.
    /// </summary>
    Task<List<ItemLinesDto>> ServiceCallLinesAsync(ServiceCallLinesQuery request);

    Task<ItemLinesDto> ServiceCallItemDetailAsync(ServiceCallItemDetailQuery query);

    Task<ServiceCallAdjustQuantityResponse> ServiceCallOrderAdjustQuantity(ServiceCallAdjustQuantityCommand command);
    Task<ServiceCallLineAddResponse> ServiceCallOrderLineAddAsync(ServiceCallLineAddCommand command);
    Task<ServiceCallDeleteQuantityResponse> ServiceCallDeleteQuantity(ServiceCallDeleteQuantityCommand command);

}
