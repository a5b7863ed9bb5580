/*
 * Response type for stock transfer request creation; it has no members beyond
 * SingleResponse<string>.
 */
namespace PrineVia.Core;

public class StockTransferRequestCreateResponse : SingleResponse<string>
{
}
