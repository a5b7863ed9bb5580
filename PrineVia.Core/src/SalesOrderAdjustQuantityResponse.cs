/*
 * Response type for a sales order quantity adjustment; it has no members beyond
 * SingleResponse<string>.
 */
namespace PrineVia.Core;

public class SalesOrderAdjustQuantityResponse : SingleResponse<string>
{
}
