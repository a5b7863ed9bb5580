namespace Logistics;

public static class Constants
{
    public const string ClientId = "logistics";

    /// <summary>The app's own scheme; the sign-in server sends the browser back here.</summary>
    public const string RedirectUri = "logistics://callback";
}
