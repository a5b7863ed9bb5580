/*
 * Single-member enumeration whose only value, zero, is ShowInAllDocuments.
 */
namespace PrineVia.Global
{
    public enum RelationTypes
    {
        ShowInAllDocuments,
    }
}
