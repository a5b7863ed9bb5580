/*
 * Empty class; it declares no members and carries no data.
 */
namespace PrineVia.Core;

public class PrintdefinitionConfigDto
{
}
