/*
 * Response to a serial or batch edit, adding nothing to ResponseBase.
 */
namespace PrineVia.Core;
public class PicklistSerialBatchEditResponse : ResponseBase
{
}
