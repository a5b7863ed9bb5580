/*
 * Response type for the production-order quantity adjustment; it adds nothing to
 * SingleResponse<string>.
 */
using PrineVia.Core;

namespace PrineVia.Core;

public class ProductionOrderAdjustQuantityResponse : SingleResponse<string>
{
}
