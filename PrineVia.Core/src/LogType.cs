/*
 * Log document types; ORDER is the default value 0.
 */
namespace PrineVia.Core;

    public enum LogType
    {
        ORDER = 0,
        OFFER = 1
    }
