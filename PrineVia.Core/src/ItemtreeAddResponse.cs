/*
 * Response to an item tree add, returning ItemCode beside the ResponseBase fields.
 */
namespace PrineVia.Core;
public class ItemtreeAddResponse : ResponseBase
{
    public string ItemCode { get; set; }
}
