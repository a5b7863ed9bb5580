/*
 * Adds to EDocContainerDto an optional validity date, a document name, a file name and a category.
 */
using PrineVia.Global;

namespace PrineVia.Core;

public class EDocContainerDtoV2 : EDocContainerDto
{
    public DateTime? ValidUntil { get; set; }
    public string DocumentName { get; set; }
    public string FileName { get; set; }
    public string DocumentCategory { get; set; }
}
