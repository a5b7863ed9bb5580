/*
 * Response to picklist creation, adding nothing to ResponseBase.
 */
namespace PrineVia.Core;
public class PicklistCreateResponse : ResponseBase
{
}
