/*
 * KeineTaste, Ctrl and Alt are 0, 1 and 2, so KeineTaste is the default value.
 */
namespace PrineVia.Standalone;
public enum KeyPressed
{
    KeineTaste=0,
    Ctrl = 1,
    Alt = 2,
}
