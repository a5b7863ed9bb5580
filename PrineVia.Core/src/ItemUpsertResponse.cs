/*
 * Response to an item upsert, returning ItemCode beside the ResponseBase fields.
 */
namespace PrineVia.Core;
public class ItemUpsertResponse : ResponseBase
{
    public string ItemCode { get; set; }
}
