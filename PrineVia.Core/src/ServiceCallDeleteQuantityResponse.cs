/*
 * Response type for service call quantity deletion; it has no members beyond
 * SingleResponse<string>.
 */
namespace PrineVia.Core;

public class ServiceCallDeleteQuantityResponse : SingleResponse<string>
{
}
