/*
 * Response to a barcode update, returning ItemCode beside the ResponseBase fields.
 */
namespace PrineVia.Core;
public class ItemUpdateBarcodeResponse : ResponseBase
{
    public string ItemCode { get; set; }
}
