/*
 * Carries one bin location's numeric entry, code, optional barcode and description, plus its
 * on-hand quantity.
 */
namespace PrineVia.Core;

public class BinLocationDto
{
    public int AbsEntry { get; set; }
    public string BinCode { get; set; } = null!;
    public string? Barcode { get; set; }
    public string? Description { get; set; }
    public double OnHand { get; set; }
}
