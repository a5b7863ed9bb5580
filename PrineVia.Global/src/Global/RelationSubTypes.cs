/*
 * Enumeration with only one member, None, at value zero.
 */
namespace PrineVia.Global
{
    public enum RelationSubTypes
    {
        None,
    }
}
