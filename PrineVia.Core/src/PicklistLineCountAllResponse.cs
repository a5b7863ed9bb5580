/*
 * Response to a full picklist line count, adding nothing to ResponseBase.
 */
namespace PrineVia.Core;
public class PicklistLineCountAllResponse : ResponseBase
{
}
