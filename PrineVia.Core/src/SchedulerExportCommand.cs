/*
 * Request that carries a file name to the scheduler export route.
 */
namespace PrineVia.Core;

public class SchedulerExportCommand : CommandBase
{
    public const string Route = "api/Scheduler/SchedulerExport";
    public override string ApiRoute => Route;
    public string Filename {get; set;}

    public static SchedulerExportCommand Create(string filename) =>
        new()
        {
            Filename = filename
        };
}
