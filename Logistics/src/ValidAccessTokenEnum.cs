/*
 * Outcome of obtaining an access token, grouped by range: 2xx a usable token, 3xx refresh-token
 * problems, 800 cancellation, 900 error.
 */
namespace Logistics
{
    public enum ValidAccessTokenEnum
    {
        Unspecified = 0,
        CachedAccessToken = 200, 
        NewAccessToken = 210,
        RenewedAccessToken = 220,
        RefreshTokenMissing = 300,
        RefreshTokenRefused = 310, // Refresh token is invalid, expired or revoked
        RefreshTokenExpired = 320, 
        Canceled = 800,
        Error = 900
    }
}
