/*
 * Response type for sales order creation; it has no members beyond SingleResponse<string>.
 */
using PrineVia.Core;

namespace PrineVia.Core;

public class SalesOrderAddResponse : SingleResponse<string>
{
}
