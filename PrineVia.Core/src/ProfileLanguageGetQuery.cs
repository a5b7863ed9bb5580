/*
 * Query for the language route carrying one account identifier; Create sets it, and ApiRoute
 * returns the route constant.
 */
namespace PrineVia.Core;
public class ProfileLanguageGetQuery : QueryBase
{
    public const string Route = "api/Profile/LanguageGet";
    public override string ApiRoute => Route;
    public string AccountId { get; set; }
    public static ProfileLanguageGetQuery Create(string accountId) => new() { AccountId = accountId };
}
