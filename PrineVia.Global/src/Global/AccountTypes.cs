/*
 * Single-member enumeration; None, value zero, is its only name.
 */
namespace PrineVia.Global
{
    public enum AccountTypes
    {
        None,
    }
}
