/*
 * Declares LayoutDto, which has no members.
 */
namespace PrineVia.Core;

public class LayoutDto
{
}
