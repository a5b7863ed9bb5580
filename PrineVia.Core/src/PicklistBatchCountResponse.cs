/*
 * Response to a picklist batch count, adding nothing to ResponseBase.
 */
namespace PrineVia.Core;
public class PicklistBatchCountResponse : ResponseBase
{
}
