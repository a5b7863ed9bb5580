/*
 * Converts ClassCodes to and from text. Parsing is case-sensitive by name or number, and any parse
 * failure, including null, yields Unknown instead of throwing.
 */
namespace PrineVia.Global.ZUGFeRD
{
    internal static class ClassCodesExtensions
    {
        public static ClassCodes FromString(
            this ClassCodes _t,
            string s)
        {
            try
            {
                return (ClassCodes)Enum.Parse(typeof(ClassCodes), s);
            }
            catch
            {
                return ClassCodes.Unknown;
            }
        }

        public static string EnumToString(this ClassCodes t)
            => t.ToString("g");
    }
}
