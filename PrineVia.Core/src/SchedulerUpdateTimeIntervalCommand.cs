/*
 * Request for changing both the time and the interval strings of one scheduler entry in a single
 * call.
 */
namespace PrineVia.Core;

public class SchedulerUpdateTimeIntervalCommand : CommandBase
{
    public const string Route = "api/Scheduler/SchedulerUpdateTimeInterval";
    public override string ApiRoute => Route;

    public int Id {get; set;}
    public string Time {get; set;}
    public string Interval {get; set;}

    public static SchedulerUpdateTimeIntervalCommand Create(int id, string time, string interval) =>
        new()
        {
            Id = id,
            Time = time,
            Interval = interval
        };
}
