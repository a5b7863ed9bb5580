/*
 * Request for submitting last-run information for scheduler entries as a list. Unlike most lists
 * in this set, it has no default and is null unless set.
 */
namespace PrineVia.Core;

public class SchedulerUpdateLastRunCommand : CommandBase
{
    public const string Route = "api/Scheduler/SchedulerUpdateLastRun";
    public override string ApiRoute => Route;
    public List<SchedulerLastRunInfoDto> LastRunInfos { get; set; }

    public static SchedulerUpdateLastRunCommand Create(List<SchedulerLastRunInfoDto> lastRunInfos) =>
        new()
        {
            LastRunInfos = lastRunInfos
        };
}
