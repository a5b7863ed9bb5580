namespace PrineVia.Core;
public enum StockTransferEnum
{
    Request,
    Draft
}
