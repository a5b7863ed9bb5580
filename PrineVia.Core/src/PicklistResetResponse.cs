/*
 * Response to a picklist reset, adding nothing to ResponseBase.
 */
namespace PrineVia.Core;
public class PicklistResetResponse : ResponseBase
{
}
