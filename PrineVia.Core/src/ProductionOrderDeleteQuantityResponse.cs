/*
 * Response type for production-order quantity deletion; it has no members beyond
 * SingleResponse<string>.
 */
namespace PrineVia.Core;

public class ProductionOrderDeleteQuantityResponse : SingleResponse<string>
{
}
