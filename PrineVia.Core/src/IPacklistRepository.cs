namespace PrineVia.Core;

public interface IPacklistRepository : IRepository
{
    // daten einlesen, listen, scans...
    Task<List<PacklistDto>> PacklistListAsync(PacklistListQuery query);

    Task<PacklistDetailDto> PacklistDetailAsync(PacklistDetailQuery query);

    // Auftragssuche
    Task<List<PacklistOrderDto>> OrdersAsync(PacklistOrderQuery query);

    // detail zu einem auftrag lesen
    Task<PacklistOrderDetailDto> OrderDetailAsync(PacklistOrderDetailQuery query);
    
    // detail zu kl lesen
    Task<List<PacklistItemDto>> OrderLinesAsync(PacklistOrderLinesQuery query);

    // packliste detail lesen
    Task<PacklistItemDetailDto> ItemDetailAsync(PacklistItemDetailQuery query);

    PacklistLineCountResponse LineCount(PacklistLineCountCommand query);

    Task<PacklistCreateResponse> CreateDelivery(PacklistCreateCommand query);

    PacklistOrderStatusResponse SetOrderStatus(PacklistOrderStatusCommand query);
}
