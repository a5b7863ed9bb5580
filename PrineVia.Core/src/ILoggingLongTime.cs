namespace PrineVia.Core;

/// <summary>
/// Marks a message whose handling may take long, so that its duration is logged.
/// </summary>
public interface ILoggingLongTime
{
}
