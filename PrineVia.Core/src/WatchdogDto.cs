/*
 * Tracks a supervised program instance and throttles restarts: the limit check clears the counters
 * once an hour has passed since the last start.
 */
namespace PrineVia.Core;

public class WatchdogDto
{
    public int Id { get; set; }
    public ProgrammTypeEnum ProgrammType { get; set; }
    public string InstanceName { get; set; } = null!;
    public string AppBasePath { get; set; } = null!;
    public string Platform { get; set; } = null!;
    public string? Args { get; set; }
    public int ProcessCount { get; set; }
    /// <summary>
    /// Changes state as it checks: more than one hour after LastProcessStart it resets ProcessCount
    /// and StartPending, so 25 starts with the last one 90 minutes ago give false; otherwise it is
    /// true once ProcessCount exceeds 20.
    /// </summary>
    public bool ProcessCountLimitReached()
    {
        var diff = DateTime.Now.Subtract(LastProcessStart);
        if (diff.TotalHours > 1)
        {
            ProcessCount = 0;
            StartPending = false;
        }
        return ProcessCount > 20;
    }
    public bool StartPending { get; set; }
    public bool KeepAlive { get; set; } = true;
    public bool Active { get; set; } = true;
    /// <summary>
    /// Starts ten days back, so the first limit check on a new instance resets the counters.
    /// </summary>
    public DateTime LastProcessStart { get; set; } = DateTime.Now.AddDays(-10);
}
