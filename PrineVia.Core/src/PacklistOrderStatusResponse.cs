/*
 * Response to a packlist order status change, adding nothing to ResponseBase.
 */
namespace PrineVia.Core;
public class PacklistOrderStatusResponse : ResponseBase
{
}
