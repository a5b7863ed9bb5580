/*
 * Sends an item code with a barcode and a measure unit number.
 */
namespace PrineVia.Core;
public class ItemUpdateBarcodeCommand : CommandBase
{
    public const string Route = "api/Item/ItemUpdateBarcode";
    public override string ApiRoute => Route;
    public string ItemCode { get; set; }
    public string Barcode { get; set; }
    /// <summary>
    /// Stays -1 unless assigned, since Create sets nothing.
    /// </summary>
    public int MeasureUnit { get; set; } = -1;
    public static ItemUpdateBarcodeCommand Create()
        => new ItemUpdateBarcodeCommand()
        {
        };
}
