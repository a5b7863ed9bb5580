/*
 * Drives the sign-in screen. Login fetches a token through the shared auth state using the OIDC
 * client. Only an OK result replaces the application's main page with the one the hub service
 * routes to. Trial opens the host's registration address in the browser, built from the client's
 * authority, client id and escaped redirect URI.
 */
using banditoth.MAUI.Multilanguage.Interfaces;
using CommunityToolkit.Mvvm.Input;
using IdentityModel.OidcClient;

namespace Logistics.Pages;

public partial class LoginPageModel(FlurlBrabevoClient flurlClientBrabevo, FlurlSapClient flurlClientSap, ITranslator translator,
    IBarcodeService barcodeService, OidcClient oidcClient, IHubService hubService)
    : BaseViewModel(flurlClientBrabevo, flurlClientSap, translator, barcodeService)
{
    [RelayCommand]
    private async Task Login()
    {
        try
        {
            // Any status other than OK leaves the current page in place, with no message.
            if (await FlurlBrabevoClient.AuthState.FetchToken(oidcClient, "login") == HttpStatusCode.OK)
                Application.Current!.MainPage = await hubService.RouteMainPage();
        }
        catch (Exception e)
        {
            // Failures are only written to standard error, so the user stays on the login page.
            Console.Error.WriteLine(e);
        }
    }

    /// <summary>
    /// Opens the sign-in host's registration page, where a trial account is created.
    /// </summary>
    [RelayCommand]
    private Task Trial() => Browser.Default.OpenAsync(
        $"{oidcClient.Options.Authority}/protocol/openid-connect/registrations?client_id={oidcClient.Options.ClientId}" +
        $"&response_type=code&scope=openid&redirect_uri={Uri.EscapeDataString(oidcClient.Options.RedirectUri)}");
}
