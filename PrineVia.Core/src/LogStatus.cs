/*
 * Log outcomes, with Error as the default value 0.
 */
namespace PrineVia.Core;

    public enum LogStatus
    {
        Error = 0,
        Warning = 1,
        Success = 2
    }
