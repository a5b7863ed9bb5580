/*
 * Keeps the OpenID Connect tokens of the current user and derives from them the claims, account
 * id, permission flags and time left before expiry. FetchToken is the entry point: it loads saved
 * state once through Restore, then, holding a static semaphore, keeps a still-valid access token,
 * renews it with the refresh token, or falls back to an interactive login. Each renewal or login
 * goes through a Persist overload, which reads the expiry from the access token, rebuilds Claims
 * and writes the whole object as JSON to SecureStorage. Logout clears the tokens in memory and in
 * both stores.
 */
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Net;
using System.Security.Claims;
using System.Text.Json;
using JsonSerializer = System.Text.Json.JsonSerializer;
using PrineVia.Global;
using IdentityModel.OidcClient;
using Logistics.Helpers;

namespace Logistics.Services;

public class OidAuthState
{
    /// <summary>
    /// An access token with 10 seconds or less remaining already counts as expired, so FetchToken
    /// renews it before it can lapse while a request is in flight.
    /// </summary>
    private const int ExpirySkewSeconds = 10;
    private bool _initialized;
    /// <summary>
    /// Static, so only one renewal or login runs at a time across all instances.
    /// </summary>
    private static readonly SemaphoreSlim _tokenLock = new(1, 1);

    /// <summary>
    /// Built by ExtractClaims; null when no token can be read. A lookup keeps every value of a
    /// repeated claim.
    /// </summary>
    public ILookup<string, string>? Claims { get; private set; }

    /// <summary>
    /// The API and sign-in hosts. The setting LOGISTICS_SERVER, read once at start, points both at
    /// another server (the host stand-in and the tests set it to the backend stand-in).
    /// </summary>
    public static string Host { get; } = Environment.GetEnvironmentVariable("LOGISTICS_SERVER") ?? "https://api.vendor.example";
    public static string LoginHost { get; } = Environment.GetEnvironmentVariable("LOGISTICS_SERVER") ?? "https://login.vendor.example";

    public AccountStages Stage { get; internal set; } = AccountStages.None;

    /// <summary>
    /// Falls back to a fixed display text when there is no "sub" claim; the other name and contact
    /// properties return an empty string instead.
    /// </summary>
    public string UserId => IfEmpty(Claim("sub"), "(nicht angemeldet)");
    public string UserName => Claim("name");
    public string FirstName => Claim("given_name");
    public string LastName => Claim("family_name");
    public string PreferredUsername => Claim("preferred_username");
    public string Email => Claim("email");
    public string Phone => Claim("phone_number");

    public string SapHost { get; set; }
    public string SapAccess { get; set; }
    public string Subscriptions { get; set; }
    public string SapDatabase { get; set; }
    public string SapUserName { get; set; }
    public int TenantId { get; set; } = default;

    public string AccountId
    {
        get
        {
            // When signed in, this is the "account" claim, or empty if the token lacks it.
            // Otherwise it is a random GUID created on first use and kept in Preferences, so the
            // same id returns across restarts.
            if (IsAuthenticated)
                return Claim("account");

            var uniqueId = Preferences.Get("__unique_id", null);
            if (!string.IsNullOrEmpty(uniqueId))
                return uniqueId;

            uniqueId = Guid.NewGuid().ToString();
            Preferences.Set("__unique_id", uniqueId);

            return uniqueId;
        }

    }

    public string AccountIdExt => $"{AccountId}-VellaNia. ";

    public PermissionEnum Permissions
    {
        get
        {
            if (OidcError)
                return PermissionEnum.None;

            // The lookup indexer yields an empty sequence for a missing key, so only a null Claims
            // needs the null check. An empty claim falls back to the Subscriptions property.
            var claim = Claims?["subscription"]?.FirstOrDefault() ?? string.Empty;

            if (string.IsNullOrEmpty(claim))
                claim = Subscriptions;

            return ParsePermissions(claim);

        }
    }

    /// <summary>
    /// Splits on '|' and ORs one flag per known name. Matching is exact and case-sensitive, unknown
    /// names are ignored and spaces are not trimmed. Example: "stock_info|delivery" gives StockInfo
    /// | Delivery, but "stock_info| delivery" gives only StockInfo.
    /// </summary>
    public static PermissionEnum ParsePermissions(string claim)
    {
        var result = PermissionEnum.None;

        if (string.IsNullOrEmpty(claim))
            return result;

        foreach (var part in claim.Split('|'))
        {
            switch (part)
            {
                case "stock_counting":
                    result |= PermissionEnum.StockCounting;
                    break;
                case "stock_info":
                    result |= PermissionEnum.StockInfo;
                    break;
                case "stock_shift":
                    result |= PermissionEnum.StockShift;
                    break;
                case "stock_picklist":
                    result |= PermissionEnum.StockPicklist;
                    break;
                case "stock_packlist":
                    result |= PermissionEnum.StockPacklist;
                    break;
                case "stock_rearrangement":
                    result |= PermissionEnum.ReArrangement;
                    break;
                case "stock_rearrangement_draft":
                    result |= PermissionEnum.ReArrangementDraft;
                    break;
                case "time_attendance":
                    result |= PermissionEnum.TimeAttendance;
                    break;
                case "goods_receipt":
                    result |= PermissionEnum.GoodReceipt;
                    break;
                case "sales_return":
                    result |= PermissionEnum.SalesReturn;
                    break;
                case "sales_order":
                    result |= PermissionEnum.SalesOrder;
                    break;
                case "prod_order":
                    result |= PermissionEnum.ProdOrder;
                    break;
                case "prod_order_ixreno":
                    result |= PermissionEnum.ProdOrderIxreno;
                    break;
                case "servicecall":
                    result |= PermissionEnum.ServiceCall;
                    break;
                case "delivery":
                    result |= PermissionEnum.Delivery;
                    break;
                case "kanban":
                    result |= PermissionEnum.Kanban;
                    break;
            }
        }

        return result;
    }

    public bool IsAuthorized { get; set; }

    public bool IsAuthenticated => !OidcError && !string.IsNullOrEmpty(AccessToken) && !IsExpired;
    public bool IsNotAuthenticated => !IsAuthenticated;

    /// <summary>
    /// Example: with an expiry of 12:00:30 UTC and a current time of 12:00:25, 5 seconds are left.
    /// That is at most 10, so the token counts as expired. An unknown expiry gives zero and also
    /// counts as expired.
    /// </summary>
    public bool IsExpired => Expiration <= TimeSpan.FromSeconds(ExpirySkewSeconds);

    public TimeSpan Expiration
    {
        get
        {
            if (OidcError || AccessTokenExpiration == DateTime.MinValue)
                return TimeSpan.Zero;

            var now = DateTime.UtcNow;
            // A value whose Kind is not Utc goes through ToUniversalTime, which treats Unspecified
            // as local time.
            var expiry = AccessTokenExpiration.Kind == DateTimeKind.Utc
                ? AccessTokenExpiration
                : AccessTokenExpiration.ToUniversalTime();

            if (expiry <= now)
                return TimeSpan.Zero;

            return expiry - now;
        }
    }

    public AccountTypes AccountType { get; set; }
    public bool OidcError { get; set; }

    public string? AccessToken { get; set; }
    public string? IdentityToken { get; set; }
    public string? RefreshToken { get; set; }
    public string? Scopes { get; set; }
    public DateTime AccessTokenExpiration { get; set; }
    public DateTime AuthenticationTime { get; set; }




    /// <summary>
    /// Returns OK once a usable access token is in place: the existing one, a refreshed one or one
    /// from an interactive login. Returns PreconditionFailed when the interactive login reports an
    /// error.
    /// </summary>
    internal async Task<HttpStatusCode> FetchToken(OidcClient oidcClient, string origin)
    {
        if (!_initialized)
            await Restore();

        await _tokenLock.WaitAsync();
        try
        {
            // Checked inside the lock, so a caller that waited finds the token its predecessor
            // just renewed and does not renew it again.
            if (string.IsNullOrEmpty(AccessToken) || IsExpired)
            {
                if (!string.IsNullOrEmpty(RefreshToken))
                {
                    var refresh = await oidcClient.RefreshTokenAsync(RefreshToken);
                    if (refresh.IsError || string.IsNullOrEmpty(refresh.AccessToken))
                    {
                        // er kann keinen neuen Token abrufen -> Login verlangen
                        Preferences.Remove("__oidauthstate");
                        SecureStorage.Default.Remove("__oidauthstate");
                        // Saved state is dropped before the interactive login, so a failed login
                        // leaves nothing old to restore. The tokens in memory stay until Persist
                        // overwrites them.
                        var interactiveLogin = await oidcClient.LoginAsync(new LoginRequest());
                        if (interactiveLogin.IsError)
                        {
                            return HttpStatusCode.PreconditionFailed;
                        }

                        await Persist(interactiveLogin);
                        return HttpStatusCode.OK;
                    }

                    await Persist(refresh);
                    return HttpStatusCode.OK;
                }

                // kein Refresh Token vorhanden -> Login verlangen
                var login = await oidcClient.LoginAsync(new LoginRequest());
                if (login.IsError)
                {
                    return HttpStatusCode.PreconditionFailed;
                }
                await Persist(login);
            }

            return HttpStatusCode.OK;
        }
        finally
        {
            _tokenLock.Release();
        }
    }

    internal async Task Restore()
    {
        if (_initialized)
            return;

        var data = await SecureStorage.Default.GetAsync("__oidauthstate");
        if (string.IsNullOrEmpty(data))
        {
            // State kept in Preferences is read as a fallback and removed at once; the next
            // Persist writes it only to SecureStorage.
            data = Preferences.Get("__oidauthstate", null);
            Preferences.Remove("__oidauthstate");
        }
        if (string.IsNullOrEmpty(data))
        {
            AccessTokenExpiration = DateTime.MinValue;
            _initialized = true;
            return;
        }

        // Only the tokens and expiry are copied, and Claims are rebuilt from them. The other
        // serialized properties, such as Subscriptions and Stage, keep their current values.
        var storedState = JsonSerializer.Deserialize<OidAuthState>(data);
        AccessToken = storedState.AccessToken;
        IdentityToken = storedState.IdentityToken;
        RefreshToken = storedState.RefreshToken;
        Scopes = storedState.Scopes;
        AccessTokenExpiration = storedState.AccessTokenExpiration;
        ExtractClaims();
        _initialized = true;
    }

    /// <summary>
    /// With no refresh token left, the next FetchToken goes straight to an interactive login. Three
    /// older per-token Preferences keys are removed as well.
    /// </summary>
    internal void Logout()
    {
        AccessToken = null;
        IdentityToken = null;
        RefreshToken = null;
        Scopes = null;
        Preferences.Remove("__identity_token");
        Preferences.Remove("__access_token");
        Preferences.Remove("__refresh_token");
        Preferences.Remove("__oidauthstate");
        SecureStorage.Default.Remove("__oidauthstate");
        AccessTokenExpiration = DateTime.MinValue;
        Claims = null;
        Subscriptions = null;
        Stage = AccountStages.None;
    }

    internal async Task Persist(LoginResult login)
    {
        AccessToken = login.AccessToken;
        IdentityToken = login.IdentityToken;
        RefreshToken = login.RefreshToken;
        Scopes = login.TokenResponse?.Scope;

        var handler = new JwtSecurityTokenHandler();
        // The access token must be a JWT, since ReadJwtToken throws on anything else. Its exp
        // claim becomes AccessTokenExpiration through ValidTo.
        var token = handler.ReadJwtToken(AccessToken);
        AccessTokenExpiration = token.ValidTo;
        ExtractClaims();
        // Serializes every public readable property, computed ones such as UserId and Permissions
        // included. Restore reads back only the token fields.
        await SecureStorage.Default.SetAsync("__oidauthstate", JsonSerializer.Serialize(this));
    }

    /// <summary>
    /// A refresh result without a new refresh token keeps the old one. The identity token is not
    /// replaced, so claims keep coming from the identity token of the last login when there is one.
    /// </summary>
    internal async Task Persist(IdentityModel.OidcClient.Results.RefreshTokenResult refresh)
    {
        AccessToken = refresh.AccessToken;
        if (!string.IsNullOrEmpty(refresh.RefreshToken))
            RefreshToken = refresh.RefreshToken;
        var handler = new JwtSecurityTokenHandler();
        var token = handler.ReadJwtToken(AccessToken);
        AccessTokenExpiration = token.ValidTo;
        ExtractClaims();
        await SecureStorage.Default.SetAsync("__oidauthstate", JsonSerializer.Serialize(this));
    }

    internal async Task Persist()
    {
        ExtractClaims();
        await SecureStorage.Default.SetAsync("__oidauthstate", JsonSerializer.Serialize(this));
    }

    private void ExtractClaims()
    {
        var tokenToUse = !string.IsNullOrEmpty(IdentityToken) ? IdentityToken : AccessToken;
        if (string.IsNullOrEmpty(tokenToUse))
        {
            Claims = null;
            return;
        }

        var handler = new JwtSecurityTokenHandler();
        var token = handler.ReadJwtToken(tokenToUse);

        var claimsList = token?.Payload?.Claims;
        if (claimsList is null)
        {
            Claims = null;
            return;
        }

        var claimPairs = claimsList.Select(c => new KeyValuePair<string, string>(c.Type, c.Value));
        // Grouping by claim type keeps all values of a type that appears several times, in token
        // order.
        Claims = claimPairs.ToLookup(kv => kv.Key, kv => kv.Value);
    }

    /// <summary>
    /// Returns the first value of the claim type. Returns an empty string when there are no claims,
    /// no such type or a null value.
    /// </summary>
    private string Claim(string type)
    {
        if (Claims == null)
            return string.Empty;

        return Claims.Contains(type)
            ? Claims[type].FirstOrDefault() ?? string.Empty
            : string.Empty;
    }

    public static string IfEmpty(string value, string fallback)
    {
        return string.IsNullOrEmpty(value) ? fallback : value;
    }

}
