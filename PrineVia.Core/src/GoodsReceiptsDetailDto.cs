/*
 * Adds shipping address, transport and comments to the goods receipt header.
 */
namespace PrineVia.Core;
public class GoodsReceiptsDetailDto : GoodsReceiptDto
{
    public string ShipToAdress { get; set; }
    public string TransportCode { get; set; }
    public string TransportName { get; set; }
    public string Comments { get; set; }
}
