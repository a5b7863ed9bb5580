/*
 * Wraps an ILogging object and an elapsed time in milliseconds for the api/Admin/WriteLogging
 * route.
 */
namespace PrineVia.Core;
public class LoggingCommand : CommandBase
{
    public const string Route = "api/Admin/WriteLogging";
    public override string ApiRoute => Route;
    public ILogging ObjectToLog { get; set; }
    public long ElapsedMilliseconds { get; set; }
    /// <summary>
    /// Both values are stored as given; the logged object is held by reference.
    /// </summary>
    public static LoggingCommand Create(ILogging objectToLog, long elapsedMilliseconds)
        => new LoggingCommand()
        {
            ObjectToLog = objectToLog,
            ElapsedMilliseconds = elapsedMilliseconds,
        };
}
