/*
 * Response to an item add, returning ItemCode beside the ResponseBase fields.
 */
namespace PrineVia.Core;
public class ItemAddResponse : ResponseBase
{
    public string ItemCode { get; set; }
}
