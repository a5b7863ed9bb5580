/*
 * Response to a packlist line count, adding nothing to ResponseBase.
 */
namespace PrineVia.Core;
public class PacklistLineCountResponse : ResponseBase
{
}
