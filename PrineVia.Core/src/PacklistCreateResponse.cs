/*
 * Response to packlist creation, adding nothing to the ResponseBase fields.
 */
namespace PrineVia.Core;
public class PacklistCreateResponse : ResponseBase
{
}
