/*
 * Carries a single optional help text string.
 */
namespace PrineVia.Core;

public class HelpTextDto
{
    public string? Text { get; set; }
}
