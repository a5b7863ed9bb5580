/*
 * Request for replacing the description of the scheduler entry with the given Id.
 */
namespace PrineVia.Core;

public class SchedulerUpdateDescriptionCommand : CommandBase
{
    public const string Route = "api/Scheduler/SchedulerUpdateDescription";
    public override string ApiRoute => Route;

    public int Id {get; set;}
    public string Description {get; set;}

    public static SchedulerUpdateDescriptionCommand Create(int id, string description) =>
        new()
        {
            Id = id,
            Description = description
        };
}
