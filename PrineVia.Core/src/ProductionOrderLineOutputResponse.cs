/*
 * Response type for production-order line output; it has no members beyond SingleResponse<string>.
 */
namespace PrineVia.Core;

public class ProductionOrderLineOutputResponse : SingleResponse<string>
{
}
