/*
 * Document status filter values; C is the default value 0.
 */
namespace PrineVia.Core;

public enum MonitoringDocStatusFilter
{
    C = 0,
    O = 1,
    A = 2
}
