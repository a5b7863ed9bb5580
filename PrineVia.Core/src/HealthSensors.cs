/*
 * Declares a flags enum of health states and a plain enum of the components that health can be
 * reported for, each member with a fixed numeric value.
 */
namespace PrineVia.Core
{
    [System.Flags]
    public enum HealthSensors
    {
        Healthy = 0,
        SystemDown = 1 << 9,
        MiscUnavailable = 1 << 9
    }

    public enum HealthSensorsSources
    {
        TaskQueueProxy = 10,
        TaskQueueWorker = 14,
        MailParseService = 16,
        NotificationService = 21,
        SchedulerWorker = 25,
        KeyCloak = 27
    }
}
