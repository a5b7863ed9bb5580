/*
 * Enumeration with one member, None, whose underlying value is zero.
 */
namespace PrineVia.Global
{
    public enum RunningMode
    {
        None,
    }
}
