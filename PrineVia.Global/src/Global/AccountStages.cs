/*
 * Enumeration with a single member, None, whose value is zero.
 */
namespace PrineVia.Global
{
    public enum AccountStages
    {
        None,
    }
}
