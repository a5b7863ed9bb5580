/*
 * Response to a serial or batch removal, adding nothing to ResponseBase.
 */
namespace PrineVia.Core;
public class PicklistLineRemoveSerialBatchResponse : ResponseBase
{
}
