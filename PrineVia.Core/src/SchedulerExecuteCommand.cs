/*
 * Request for executing the scheduler entry with the given Id.
 */
namespace PrineVia.Core;

public class SchedulerExecuteCommand : CommandBase
{
    public const string Route = "api/Scheduler/SchedulerExecute";
    public override string ApiRoute => Route;

    public int Id { get; set; }

    public static SchedulerExecuteCommand Create(int id) => 
        new()
        {
            Id = id
        };
}
