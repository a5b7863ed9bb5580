/*
 * Response type for sales order line addition; it has no members beyond SingleResponse<string>.
 */
namespace PrineVia.Core;

public class SalesOrderLineAddResponse : SingleResponse<string>
{
}
