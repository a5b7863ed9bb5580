/*
 * Produces a random 32-character hex key from a new Guid with its hyphens removed.
 */
namespace PrineVia.Global
{
    public static class EdifactHelper
    {
        public static string GetKey()
        {
            return Guid.NewGuid().ToString().Replace("-", "");
        }
    }
}
