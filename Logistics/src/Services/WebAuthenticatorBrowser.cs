/*
 * Lets the OIDC client run its sign-in flow through the platform WebAuthenticator. The callback
 * values are turned back into a URL that the client can parse.
 */
using IdentityModel.Client;
using IdentityModel.OidcClient.Browser;
using IBrowser = IdentityModel.OidcClient.Browser.IBrowser;

namespace Logistics.Services;

public class WebAuthenticatorBrowser : IBrowser
{
    public async Task<BrowserResult> InvokeAsync(BrowserOptions options, CancellationToken cancellationToken = default)
    {
        try
        {
            var result = await WebAuthenticator.Default.AuthenticateAsync(new WebAuthenticatorOptions
            {
                Url = new Uri(options.StartUrl),
                CallbackUrl = new Uri(options.EndUrl)
            });
            return new BrowserResult
            {
                ResultType = BrowserResultType.Success,
                Response = new RequestUrl(options.EndUrl).Create(new Parameters(result.Properties))
            };
        }
        catch (TaskCanceledException)
        {
            // A cancelled sign-in is reported as UserCancel. Other exceptions are not caught here.
            return new BrowserResult { ResultType = BrowserResultType.UserCancel };
        }
    }
}
