/*
 * Four serial states numbered 0 to 3; Verfügbar is the default.
 */
namespace PrineVia.Core;
public enum SerialStatusEnum
{
    Verfügbar,
    Zugeordnet,
    NichtVerfügbar,
    Draft
}
