/*
 * Empty class with no members, so its instances carry no data.
 */
namespace PrineVia.Core;

public class SalesReturnItemDto
{
}
