/*
 * Help keys with fixed numeric values; adding members leaves these values unchanged because each
 * one is explicit.
 */
namespace PrineVia.Core
{
    public enum HelpKey
    {
        HLP_DashboardPage = 10000,
        HLP_ProfilePage = 10026
    }
}
