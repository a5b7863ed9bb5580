/*
 * Response type for production-order line addition; it has no members beyond
 * SingleResponse<string>.
 */
namespace PrineVia.Core;

public class ProductionOrderLineAddResponse : SingleResponse<string>
{
}
