/*
 * Request for changing the daily active window (From and Until) of one scheduler entry. For
 * comparison, SchedulerCreateCommand defaults this window to 00:00:00 and 23:59:59.
 */
namespace PrineVia.Core;

public class SchedulerUpdateIntervalActiveFromUntilCommand : CommandBase
{
    public const string Route = "api/Scheduler/SchedulerUpdateIntervalActiveFromUntil";
    public override string ApiRoute => Route;

    public int Id {get; set;}
    public string From {get; set;}
    public string Until {get; set;}

    public static SchedulerUpdateIntervalActiveFromUntilCommand Create(int id, string from, string until) =>
        new()
        {
            Id = id,
            From = from,
            Until = until
        };
}
