/*
 * Two single-letter values: T is 0, the default, and S is 1.
 */
namespace PrineVia.Core;
public enum SpecialLineTypeEnum
{
    T,
    S
}
