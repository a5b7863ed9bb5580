/*
 * Request for replacing the run days string of one scheduler entry, matching RunDays in
 * SchedulerCreateCommand.
 */
namespace PrineVia.Core;

public class SchedulerUpdateRunDaysCommand : CommandBase
{
    public const string Route = "api/Scheduler/SchedulerUpdateRunDays";
    public override string ApiRoute => Route;

    public int Id { get; set; }
    public string Days { get; set; }

    public static SchedulerUpdateRunDaysCommand Create(int id, string days) => 
        new()
        {
            Id = id,
            Days = days
        };
}
