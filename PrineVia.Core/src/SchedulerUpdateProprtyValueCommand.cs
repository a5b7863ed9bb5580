/*
 * Request for replacing the property values string of one scheduler entry, the counterpart of
 * PropertyValues in SchedulerCreateCommand.
 */
namespace PrineVia.Core;

public class SchedulerUpdateProprtyValueCommand : CommandBase
{
    public const string Route = "api/Scheduler/SchedulerUpdateProprtyValue";
    public override string ApiRoute => Route;

    public int Id {get; set;}
    public string PropertyValues {get; set;}

    public static SchedulerUpdateProprtyValueCommand Create(int id, string propertyValues) =>
        new()    
        {
            Id = id,
            PropertyValues = propertyValues
        };
}
