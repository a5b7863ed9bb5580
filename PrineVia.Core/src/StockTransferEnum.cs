/*
 * Only two values exist, Request and Draft; every other name aliases one of them.
 */
namespace PrineVia.Core;
public enum StockTransferEnum
{
    Request,
    Draft,
    StockTransferRequest = Request,
    StockTransferParameterRequest = Request,
    StockTransferDraft = Draft,
    Create = Draft
}
