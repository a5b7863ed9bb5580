/*
 * Lists the UI languages; En is an alias with EN's value.
 */
namespace PrineVia.Global
{
    public enum UiLanguages
    {
        DE,
        EN,
        En = EN,
    }
}
