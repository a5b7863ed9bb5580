/*
 * Two states; Aktiv is 0 and therefore the enum's default value.
 */
namespace PrineVia.Standalone;
public enum StatusEnum
{
    Aktiv, Inaktiv,
}
