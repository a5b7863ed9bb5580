/*
 * Holds the text lines of an alert. The list starts empty.
 */
namespace PrineVia.Core;

public class DisplayAlertDto
{
    public List<string> Lines { get; set; } = new();
}
