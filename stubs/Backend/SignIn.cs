// Stand-in for the sign-in host (OpenID Connect, Keycloak-style paths under /auth/realms/{realm}): authorize signs
// the store's user in at once, no password, no consent. For tests and development only.
using System.Collections.Concurrent;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Cryptography;
using System.Text;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.IdentityModel.Tokens;

namespace Backend;

public class SignIn(Store store)
{
    private record Grant(string UserId, string ClientId, string Scope, string Nonce = null, string Challenge = null, string Method = null);

    private readonly RsaSecurityKey _key = new(RSA.Create(2048)) { KeyId = Guid.NewGuid().ToString("N") };
    private readonly ConcurrentDictionary<string, Grant> _codes = new(), _refreshTokens = new();
    private readonly ConcurrentDictionary<string, (string UserId, DateTime Expires)> _accessTokens = new();

    public User UserOf(HttpContext ctx)
    {
        var auth = ctx.Request.Headers.Authorization.ToString();
        if (!auth.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase)
            || !_accessTokens.TryGetValue(auth[7..].Trim(), out var t) || t.Expires <= DateTime.UtcNow)
            return null;
        lock (store)
            return store.Users.Find(u => u.Id == t.UserId);
    }

    public static void Map(WebApplication app)
    {
        var s = app.Services.GetRequiredService<SignIn>();
        foreach (var realm in new[] { "/auth/realms/{realm}", "/auth/realms" })
        {
            var g = app.MapGroup(realm);
            g.MapGet(".well-known/openid-configuration", ctx => BackendHost.Json(ctx, s.Discovery(Issuer(ctx.Request))));
            g.MapGet("protocol/openid-connect/certs", ctx => BackendHost.Json(ctx, s.Jwks()));
            g.MapGet("protocol/openid-connect/auth", s.Authorize);
            g.MapPost("protocol/openid-connect/token", s.Token);
            g.MapMethods("protocol/openid-connect/userinfo", ["GET", "POST"], s.UserInfo);
            g.MapMethods("protocol/openid-connect/logout", ["GET", "POST"], s.EndSession);
        }
    }

    private static string Issuer(HttpRequest r) =>
        $"{r.Scheme}://{r.Host}/auth/realms" + (r.RouteValues["realm"] is string realm ? "/" + realm : "");

    private object Discovery(string iss) => new Dictionary<string, object>
    {
        ["issuer"] = iss,
        ["authorization_endpoint"] = iss + "/protocol/openid-connect/auth",
        ["token_endpoint"] = iss + "/protocol/openid-connect/token",
        ["userinfo_endpoint"] = iss + "/protocol/openid-connect/userinfo",
        ["end_session_endpoint"] = iss + "/protocol/openid-connect/logout",
        ["jwks_uri"] = iss + "/protocol/openid-connect/certs",
        ["response_types_supported"] = new[] { "code" },
        ["grant_types_supported"] = new[] { "authorization_code", "refresh_token" },
        ["subject_types_supported"] = new[] { "public" },
        ["id_token_signing_alg_values_supported"] = new[] { "RS256" },
        ["code_challenge_methods_supported"] = new[] { "plain", "S256" },
        ["token_endpoint_auth_methods_supported"] = new[] { "none", "client_secret_post", "client_secret_basic" },
        ["scopes_supported"] = new[] { "openid", "profile", "email", "phone", "offline_access" }
    };

    private object Jwks()
    {
        var p = _key.Rsa.ExportParameters(false);
        return new { keys = new[] { new { kty = "RSA", use = "sig", alg = "RS256", kid = _key.KeyId, n = Base64UrlEncoder.Encode(p.Modulus), e = Base64UrlEncoder.Encode(p.Exponent) } } };
    }

    /// <summary>
    /// Unlike Keycloak, which shows a login form and checks client_id and redirect_uri against the
    /// registered client, this signs in the login_hint user, else the store's SignInUser, else the
    /// first user, and redirects to any redirect_uri.
    /// </summary>
    private Task Authorize(HttpContext ctx)
    {
        var q = ctx.Request.Query;
        User user;
        lock (store)
        {
            var login = q["login_hint"].FirstOrDefault() ?? store.SignInUser;
            user = login == null ? store.Users.FirstOrDefault() : store.Users.Find(u => u.Login == login);
        }
        var back = new Dictionary<string, string>();
        if (user == null)
            back["error"] = "access_denied";
        else
        {
            var code = NewToken();
            _codes[code] = new Grant(user.Id, q["client_id"].FirstOrDefault() ?? "app", q["scope"], q["nonce"], q["code_challenge"], q["code_challenge_method"]);
            back["code"] = code;
        }
        if (q.ContainsKey("state"))
            back["state"] = q["state"];
        ctx.Response.Redirect(QueryHelpers.AddQueryString(q["redirect_uri"].ToString(), back));
        return Task.CompletedTask;
    }

    private async Task Token(HttpContext ctx)
    {
        // Unlike Keycloak, this does not authenticate the client, though client_secret_post and
        // client_secret_basic are advertised, and it does not check that client_id or redirect_uri
        // match the code's.
        var f = await ctx.Request.ReadFormAsync();
        Grant grant = null;
        var codeFlow = f["grant_type"] == "authorization_code";
        // A refresh token is removed on use, whereas Keycloak by default accepts it again unless
        // refresh-token revocation is on.
        if (codeFlow && _codes.TryRemove(f["code"].ToString(), out var g) && Verifier(g, f["code_verifier"]))
            grant = g;
        else if (f["grant_type"] == "refresh_token" && _refreshTokens.TryRemove(f["refresh_token"].ToString(), out g))
            grant = g;
        User user;
        int lifetime;
        lock (store)
        {
            user = grant == null ? null : store.Users.Find(u => u.Id == grant.UserId);
            lifetime = store.TokenLifetime;
        }
        if (user == null || user.Refused)
        {
            await BackendHost.Json(ctx, new { error = "invalid_grant", error_description = user == null ? "unknown or used code or refresh token" : $"sign-in refused for {user.Login}" }, 400);
            return;
        }

        var iss = Issuer(ctx.Request);
        var now = DateTime.UtcNow;
        var expires = now.AddSeconds(lifetime);
        var accessToken = Jwt(iss, user, grant.ClientId, now, expires, new() { ["azp"] = grant.ClientId, ["scope"] = grant.Scope, ["typ"] = "Bearer" });
        _accessTokens[accessToken] = (user.Id, expires);
        var hash = SHA256.HashData(Encoding.ASCII.GetBytes(accessToken));
        var idClaims = new Dictionary<string, object> { ["azp"] = grant.ClientId, ["at_hash"] = Base64UrlEncoder.Encode(hash[..16]), ["auth_time"] = EpochTime.GetIntDate(now) };
        if (codeFlow && !string.IsNullOrEmpty(grant.Nonce))
            idClaims["nonce"] = grant.Nonce;
        var refreshToken = NewToken();
        _refreshTokens[refreshToken] = grant with { Nonce = null, Challenge = null, Method = null };
        await BackendHost.Json(ctx, new
        {
            access_token = accessToken,
            id_token = Jwt(iss, user, grant.ClientId, now, expires, idClaims),
            refresh_token = refreshToken,
            expires_in = lifetime,
            token_type = "Bearer",
            scope = grant.Scope
        });
    }

    private static bool Verifier(Grant g, string verifier) => string.IsNullOrEmpty(g.Challenge) || verifier != null &&
        g.Challenge == (g.Method == "S256" ? Base64UrlEncoder.Encode(SHA256.HashData(Encoding.ASCII.GetBytes(verifier))) : verifier);

    private async Task UserInfo(HttpContext ctx)
    {
        var user = UserOf(ctx);
        if (user == null)
            await BackendHost.Json(ctx, new { error = "invalid_token" }, 401);
        else
            await BackendHost.Json(ctx, Claims(user));
    }

    private Task EndSession(HttpContext ctx)
    {
        var hint = ctx.Request.Query["id_token_hint"].ToString();
        // Unlike Keycloak, this reads id_token_hint without checking its signature or expiry, and
        // it follows any post_logout_redirect_uri instead of only registered ones.
        if (!string.IsNullOrEmpty(hint) && new JwtSecurityTokenHandler().CanReadToken(hint))
        {
            var sub = new JwtSecurityTokenHandler().ReadJwtToken(hint).Subject;
            foreach (var r in _refreshTokens.Where(r => r.Value.UserId == sub))
                _refreshTokens.TryRemove(r.Key, out _);
        }
        var redirect = ctx.Request.Query["post_logout_redirect_uri"].ToString();
        if (string.IsNullOrEmpty(redirect))
            return ctx.Response.WriteAsync("signed out");
        ctx.Response.Redirect(redirect);
        return Task.CompletedTask;
    }

    private static Dictionary<string, object> Claims(User u)
    {
        var claims = new Dictionary<string, object>
        {
            ["sub"] = u.Id, ["name"] = u.Name, ["given_name"] = u.GivenName, ["family_name"] = u.FamilyName,
            ["preferred_username"] = u.Login, ["email"] = u.Email, ["phone_number"] = u.Phone,
            ["account"] = u.AccountId, ["subscription"] = u.Subscription
        };
        foreach (var empty in claims.Where(c => c.Value is null or "").Select(c => c.Key).ToList())
            claims.Remove(empty);
        return claims;
    }

    private string Jwt(string iss, User user, string audience, DateTime now, DateTime expires, Dictionary<string, object> extra)
    {
        var payload = new JwtPayload { ["iss"] = iss, ["aud"] = audience, ["iat"] = EpochTime.GetIntDate(now), ["exp"] = EpochTime.GetIntDate(expires) };
        foreach (var c in Claims(user).Concat(extra).Where(c => c.Value is not null))
            payload[c.Key] = c.Value;
        return new JwtSecurityTokenHandler().WriteToken(new JwtSecurityToken(new JwtHeader(new SigningCredentials(_key, SecurityAlgorithms.RsaSha256)), payload));
    }

    private static string NewToken() => Base64UrlEncoder.Encode(RandomNumberGenerator.GetBytes(32));
}
