/*
 * Enumeration holding one member, None, which has value zero.
 */
namespace PrineVia.Global
{
    public enum Platform
    {
        None,
    }
}
