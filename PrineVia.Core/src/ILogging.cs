/*
 * ILogging exposes an ApiRoute; ILoggingCustomTime adds a settable expiry TimeSpan.
 */
using PrineVia.Global;

namespace PrineVia.Core;

public interface ILogging
{
    // used for logging
    public string ApiRoute { get; }
}

public interface ILoggingCustomTime : ILogging
{
    public TimeSpan ExpireTimeSpan { get; set; }
}
