/*
 * Response to a picklist line count, adding nothing to ResponseBase.
 */
namespace PrineVia.Core;
public class PicklistLineCountResponse : ResponseBase
{
}
