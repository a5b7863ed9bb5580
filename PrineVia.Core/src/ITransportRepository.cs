/*
 * Declares transport reads that reuse pack list DTOs for deliveries, lines and item detail, plus
 * line counting, sales return creation, return types and setting arrival time.
 */
namespace PrineVia.Core;

public interface ITransportRepository : IRepository
{
    Task<List<PacklistOrderDto>> DeliverysAsync(TransportDeliveryQuery query);
    Task<PacklistOrderDetailDto> DeliveryDetailAsync(TransportDeliveryDetailQuery query);
    Task<List<PacklistItemDto>> DeliveryLinesAsync(TransportDeliveryLinesQuery query);
    Task<PacklistItemDetailDto> ItemDetailAsync(TransportItemDetailQuery query);
    /// <summary>
    /// LineCount is synchronous, as in the pack list contract.
    /// </summary>
    TransportLineCountResponse LineCount(TransportLineCountCommand query);
    Task<TransportCreateResponse> CreateSalesReturn(TransportCreateCommand query);
    
    Task<List<SalesReturnTypeDto>> ReturnTypesAsync();
    
    Task<TransportArrivalTimeResponse> SetArrivalTime(TransportArrivalTimeCommand query);
}
