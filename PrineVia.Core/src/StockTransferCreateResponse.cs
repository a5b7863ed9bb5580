/*
 * Response type for stock transfer creation; it has no members beyond SingleResponse<string>.
 */
namespace PrineVia.Core;

public class StockTransferCreateResponse : SingleResponse<string>
{
}
