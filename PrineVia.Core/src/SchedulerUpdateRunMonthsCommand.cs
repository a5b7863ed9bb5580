/*
 * Request for replacing the run months string of one scheduler entry, matching RunMonths in
 * SchedulerCreateCommand.
 */
namespace PrineVia.Core;

public class SchedulerUpdateRunMonthsCommand : CommandBase
{
    public const string Route = "api/Scheduler/SchedulerUpdateRunMonths";
    public override string ApiRoute => Route;

    public int Id { get; set; }
    public string Months { get; set; }
    public static SchedulerUpdateRunMonthsCommand Create(int id, string months) => 
        new()
        {
            Id = id,
            Months = months
        };
}
