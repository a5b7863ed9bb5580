/*
 * Log directions; InOutBound is numerically InBound plus OutBound, 1 + 2 = 3.
 */
namespace PrineVia.Core;
    
public enum LogDirection
    {
        Undefined = 0,
        InBound = 1,
        OutBound = 2,
        InOutBound = 3
    }
