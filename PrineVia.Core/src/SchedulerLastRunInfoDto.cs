/*
 * Empty class; it has no members and holds no data.
 */
namespace PrineVia.Core;

public class SchedulerLastRunInfoDto
{
}
