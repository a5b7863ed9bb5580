/*
 * Response to an item update, returning ItemCode beside the ResponseBase fields.
 */
namespace PrineVia.Core;
public class ItemUpdateResponse : ResponseBase
{
    public string ItemCode { get; set; }
}
