/*
 * Picks the first shell at startup. It restores the saved auth state, then returns AppShell if the
 * user is authenticated or holds a refresh token, and AnonymousShell otherwise.
 */
using Logistics.Pages;
using Logistics.Shells;

namespace Logistics.Services;

public class HubService(OidAuthState authState) : IHubService
{
    public async Task<Page> RouteMainPage()
    {
        await authState.Restore();
        // A refresh token alone is enough, since API calls fetch a token before posting when one
        // exists.
        return authState.IsAuthenticated || !string.IsNullOrEmpty(authState.RefreshToken) ? new AppShell() : new AnonymousShell();
    }
}
