/*
 * Result of adding a stock transaction line: the document entry and line number, on top of
 * ResponseBase.
 */
namespace PrineVia.Core;


public class StockTransactionLineAddResponse : ResponseBase
{
    public int DocEntry { get; set; }
    public int LineNum { get; set; }
}
