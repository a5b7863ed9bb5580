/*
 * Query filters with spaced values 100, 200 and 300; none of them is 0.
 */
namespace PrineVia.Core;

public enum MonitoringQueryFilterEnum
{
    SuccessAndWarnings = 100,
    Failed = 200,
    All = 300
}
