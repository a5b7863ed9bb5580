/*
 * Declares ComplexShippingAddress, which has no members and carries no data.
 */
namespace PrineVia.Core;
public class ComplexShippingAddress
{
}
