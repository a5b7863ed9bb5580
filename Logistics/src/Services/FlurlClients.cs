/*
 * Posts JSON requests to named HTTP clients and turns the replies into typed responses. If a
 * refresh token exists, Call first has the shared OidAuthState fetch a token. It then posts the
 * serialized request with a Retry header that the delegating handlers read and remove. Transport
 * failures show an error alert and yield default. For a non-success status, any JSON body is still
 * parsed, the status is stored on ResponseBase results, and an alert is shown unless the status is
 * 404.
 */
using System.Text;
using banditoth.MAUI.Multilanguage.Interfaces;
using Flurl.Http;
using IdentityModel.OidcClient;
using PrineVia.Core;

namespace Logistics.Services;

/// <summary>
/// The HttpClient comes from the factory by name, so whatever handlers are registered under that
/// name wrap every request.
/// </summary>
public abstract class FlurlApiClient(string name, IServiceProvider sp)
    : FlurlClient(sp.GetRequiredService<IHttpClientFactory>().CreateClient(name)), IFlurlBrabevoClient
{
    public OidAuthState AuthState { get; } = sp.GetRequiredService<OidAuthState>();

    public async Task<TRes> Call<TRes>(string route, object request, bool retryAllowed = true, bool respectLock = true)
    {
        // With respectLock false, or with no refresh token, the request goes out on the current
        // access token.
        if (respectLock && !string.IsNullOrEmpty(AuthState.RefreshToken))
            await AuthState.FetchToken(sp.GetRequiredService<OidcClient>(), route);

        IFlurlResponse response;
        try
        {
            using var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
            // AllowAnyHttpStatus makes non-2xx replies come back as responses instead of
            // exceptions, so the status handling below is reached.
            response = await Request(route).WithHeader("Retry", retryAllowed).AllowAnyHttpStatus().PostAsync(content);
        }
        catch (FlurlHttpException e)
        {
            Console.Error.WriteLine(e);
            await ShowError(e.Message);
            return default;
        }

        var body = await response.GetStringAsync();
        var ok = response.StatusCode is >= 200 and < 300;
        // A failed reply is parsed only if it looks like a JSON object. For example, a 500 with an
        // HTML page gives default, while a 400 with a JSON body is parsed.
        var result = ok || body.TrimStart().StartsWith('{') ? JsonConvert.DeserializeObject<TRes>(body) : default;
        if (ok)
            return result;

        // An empty or non-JSON failure still yields a ResponseBase instance, so callers can read
        // ResponseStatus. Other result types stay default.
        if (result == null && typeof(ResponseBase).IsAssignableFrom(typeof(TRes)))
            result = Activator.CreateInstance<TRes>();
        if (result is ResponseBase rb)
            rb.ResponseStatus = (HttpStatusCode)response.StatusCode;
        // A not-found reply is the pages' to answer with their own texts.
        if (response.StatusCode != (int)HttpStatusCode.NotFound)
            await ShowError((result as ResponseBase)?.ResponseMessage is { Length: > 0 } message
                ? message
                : $"{response.StatusCode} {response.ResponseMessage.ReasonPhrase}");
        // Failed calls return their result rather than throwing, so callers check ResponseStatus
        // or null.
        return result;
    }

    private async Task ShowError(string message)
    {
        var translator = sp.GetRequiredService<ITranslator>();
        // The alert is shown on the main thread, with a translated title and button.
        await MainThread.InvokeOnMainThreadAsync(() => Application.Current.MainPage.DisplayAlert(translator.GetTranslation("Error"),
            message, translator.GetTranslation("OK")));
    }
}

/// <summary>
/// The three clients differ only in the named HttpClient they use.
/// </summary>
public class FlurlBrabevoClient(IServiceProvider sp) : FlurlApiClient("BrabevoApi", sp);

public class FlurlAnonymousBrabevoClient(IServiceProvider sp) : FlurlApiClient("AnonymousBrabevoApi", sp);

public class FlurlSapClient(IServiceProvider sp) : FlurlApiClient("SapApi", sp);
