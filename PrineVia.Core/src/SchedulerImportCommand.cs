/*
 * Request that carries a file name to the scheduler import route.
 */
namespace PrineVia.Core;

public class SchedulerImportCommand : CommandBase
{
    public const string Route = "api/Scheduler/SchedulerImport";
    public override string ApiRoute => Route;
    public string Filename {get; set;}

    public static SchedulerImportCommand Create(string filename) =>
        new()
        {
            Filename = filename
        };
}
