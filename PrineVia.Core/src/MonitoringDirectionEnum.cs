/*
 * Directions with Undefined at -1, so the default 0 is INBOUND.
 */
namespace PrineVia.Core;

public enum MonitoringDirectionEnum 
{
    Undefined = -1,
    INBOUND = 0,
    OUTBOUND = 1
}
