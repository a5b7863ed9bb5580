/*
 * Declares sales order reads for the list, header, lines and one line item, and commands that
 * adjust quantity, add a line, add an order and delete a quantity.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PrineVia.Core;

public interface ISalesOrderRepository : IRepository
{
    Task<List<SalesOrderDto>> SalesOrdersAsync(SalesOrdersQuery query);
    Task<SalesOrderDetailDto> SalesOrderDetailAsync(SalesOrderDetailQuery query);

    /// <summary>
    /// Returns OrderItemDto, the same line type used by the goods receipt and pick list line reads.
    /// </summary>
    Task<List<OrderItemDto>> SalesOrderLinesAsync(SalesOrderLinesQuery query);

    Task<SalesOrderItemDetailDto> SalesOrderItemDetailAsync(SalesOrderItemDetailQuery query);

    Task<SalesOrderAdjustQuantityResponse> OrderAdjustQuantity(SalesOrderAdjustQuantityCommand command);
    Task<SalesOrderLineAddResponse> OrderLineAdd(SalesOrderLineAddCommand command);
    Task<SalesOrderAddResponse> SalesOrderAddAsync(SalesOrderAddCommand command);
    Task<SalesOrderDeleteQuantityResponse> SalesOrderDeleteQuantity(SalesOrderDeleteQuantityCommand command);
}
