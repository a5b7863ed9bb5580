/*
 * Holds three tax identifiers, each defaulting to an empty string.
 */
namespace PrineVia.Core;

public class TaxIdDto
{
    public string TaxId1 { get; set; } = "";
    public string TaxId2 { get; set; } = "";
    public string TaxId3 { get; set; } = "";
}
