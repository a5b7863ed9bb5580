/*
 * Identifies a counting document. DocEntry and DocNum are strings here.
 */
namespace PrineVia.Core;
public class ExistingCountingLine
{
    public string DocEntry { get; set; }
    public string DocNum { get; set; }
}
