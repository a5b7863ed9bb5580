/*
 * Request for enabling the scheduler entry with the given Id.
 */
namespace PrineVia.Core;

public class SchedulerEnableCommand : CommandBase
{
    public const string Route = "api/Scheduler/SchedulerEnable";
    public override string ApiRoute => Route;

    public int Id {get; set;}

    public static SchedulerEnableCommand Create(int id) =>
        new()
        {
            Id = id
        };  
}
