/*
 * Result of creating a sales return: ResponseBase plus an integer DocEntry.
 */
namespace PrineVia.Core;

public class SalesReturnCreateResponse : ResponseBase
{
    public int DocEntry { get; set; }
}
