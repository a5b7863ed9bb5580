/*
 * Response type for service call line addition; it has no members beyond SingleResponse<string>.
 */
namespace PrineVia.Core;

public class ServiceCallLineAddResponse : SingleResponse<string>
{
}
