/*
 * Response type for sales order quantity deletion; it has no members beyond
 * SingleResponse<string>.
 */
namespace PrineVia.Core;

public class SalesOrderDeleteQuantityResponse : SingleResponse<string>
{
}
