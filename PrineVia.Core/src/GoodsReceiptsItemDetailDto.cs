/*
 * Adds transactions, batch details and serial details to a goods receipt line. These lists are not
 * initialized, so they stay null when absent.
 */
namespace PrineVia.Core;
public class GoodsReceiptsItemDetailDto : OrderItemDetailDto
{
    public List<ItemTransactionDto> Transactions { get; set; }
    public List<ItemBatchNumberDetail> BatchNumbers { get; set; }
    public List<ItemSerialNumberDetail> SerialNumbers { get; set; }
}
