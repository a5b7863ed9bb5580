/*
 * Response type for a service call quantity adjustment; it has no members beyond
 * SingleResponse<string>.
 */
namespace PrineVia.Core;

public class ServiceCallAdjustQuantityResponse : SingleResponse<string>
{
}
