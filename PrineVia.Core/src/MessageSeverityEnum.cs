/*
 * Severity levels ordered from Debug 0 to Error 3, with Undefined -1 below them.
 */
namespace PrineVia.Core;

public enum MessageSeverityEnum
{
    Undefined = -1,
    
    Debug = 0,
    
    Information = 1,

    Warning = 2,

    Error = 3
}
