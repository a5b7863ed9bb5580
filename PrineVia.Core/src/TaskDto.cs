namespace PrineVia.Core;

/// <summary>
/// Task send to the customer as FCM push message
/// </summary>
public class TaskDto
{
    /// <summary>
    /// Unique guid wich will be the value of the data key.
    /// This is important for the client to identify the message.
    /// </summary>
    public string? Id { get; set; }

    /// <summary>
    /// Subject wich will be the payload of the notification key.
    /// (What is shown as preview on the mobile phone)
    /// </summary>
    public string Subject { get; set; } = null!;

    /// <summary>
    /// Current state of the job
    /// </summary>
    public TaskState State { get; set; }

    /// <summary>
    /// Timestamp when the task was created
    /// </summary>
    public DateTime TimeAdd { get; set; }

    /// <summary>
    /// Timestamp of the last update (to set it to state completed)
    /// </summary>
    public DateTime TimeUpd { get; set; }

    /// <summary>
    /// Timestamp of the last state completed change
    /// </summary>
    public DateTime? TimeEnd { get; set; }

    /// <summary>
    /// CorrelationId for grouping the task with other tasks that belong together.
    /// </summary>
    public string? CorrelationId { get; set; }

    /// <summary>
    /// External Id to link the task with an external system.
    /// For example the only numbers from service calls, or purchase order numbers.
    /// </summary>
    public string? ExternalId { get; set; }

    /// <summary>
    /// Eventually additional data related to the task that are not public and should not be shown to the customer.
    /// </summary>
    public string? Payload { get; set; }
    
    /// <summary>
    /// Log messages related to the task that can be shown to the customer.
    /// </summary>
    public List<string>? Messages { get; set; }
}
