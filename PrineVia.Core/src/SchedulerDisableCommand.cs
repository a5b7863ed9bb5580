/*
 * Request for disabling the scheduler entry with the given Id.
 */
namespace PrineVia.Core;

public class SchedulerDisableCommand : CommandBase
{
    public const string Route = "api/Scheduler/SchedulerDisable";
    public override string ApiRoute => Route;

    public int Id {get; set;}

    public static SchedulerDisableCommand Create(int id) =>
        new()
        {
            Id = id
        };  
}
