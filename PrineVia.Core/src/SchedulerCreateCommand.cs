/*
 * Request for creating a scheduler entry from schedule strings (interval, time, run days and run
 * months), property values and a command type.
 */
namespace PrineVia.Core;

public class SchedulerCreateCommand : CommandBase
{
    public const string Route = "api/Scheduler/SchedulerCreate";
    public override string ApiRoute => Route;

    /// <summary>
    /// Create does not set Id, so it stays 0 unless it is assigned.
    /// </summary>
    public int Id { get; set; }
    public bool Active { get; set; }
    public string PropertyValues { get; set; } = "";
    public string Interval { get; set; } = "";
    public string Time { get; set; } = "";
    public string RunDays { get; set; } = "";
    public string RunMonths { get; set; } = "";
    public string CommandType { get; set; } = "";
    /// <summary>
    /// The default active window covers the whole day, from midnight to 23:59:59. Create does not
    /// touch this window, Description or Visible, so all of them keep their defaults.
    /// </summary>
    public string IntervalActivFrom { get; set; } = "00:00:00";
    public string IntervalActivUntil { get; set; } = "23:59:59";
    public string Description { get; set; } = "";
    public bool Visible { get; set; } = true;
    /// <summary>
    /// propertyValue maps to PropertyValues. Null arguments replace the empty-string defaults.
    /// </summary>
    public static SchedulerCreateCommand Create(
        bool active, 
        string propertyValue, 
        string interval, 
        string time, 
        string runDays, 
        string runMonths, 
        string commandType) =>
        new()
        {
            Active = active,
            PropertyValues = propertyValue,
            Interval = interval,
            Time = time,
            RunDays = runDays,
            RunMonths = runMonths,
            CommandType = commandType
        };
}
