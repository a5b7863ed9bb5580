/*
 * Only three distinct values, 0 to 2; the last three members alias the first three.
 */
namespace PrineVia.Core;
public enum TrasactionTypeEnum
{
    Kunde,
    Bestandstransaktion,
    Produktion,
    ItemReceipt = Kunde,
    StockMovment = Bestandstransaktion,
    ItemDispatch = Produktion
}
