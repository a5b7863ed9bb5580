/*
 * Response type for the production-order Done request; it has no members beyond
 * SingleResponse<string>.
 */
namespace PrineVia.Core;

public class ProductionOrderDoneResponse : SingleResponse<string>
{
}
