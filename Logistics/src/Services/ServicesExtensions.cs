/*
 * Registers the app's services and adds helpers around the OIDC client, translations and UI
 * language. The OIDC client is built anew on each resolve from the realm saved in Preferences,
 * while OidAuthState is one shared instance. Three named HttpClients share the same base address
 * and differ only in their delegating handler. GetTranslation checks the memory cache, then the
 * settings API, then the local translator resources.
 */
using banditoth.MAUI.Multilanguage.Interfaces;
using BarcodeScanner.Mobile;
using CommunityToolkit.Maui;
using PrineVia.Core;
using PrineVia.Global;
using IdentityModel.OidcClient;
using Flurl;
using Flurl.Http;
using Logistics.Helpers;
using Logistics.Models;
using Logistics.Services;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Platform;
using Polly;
using Policy = Polly.Policy;
using NullValueHandling = Flurl.NullValueHandling;
using System.Net.Http;
using System.Timers;
using Application = Microsoft.Maui.Controls.Application;

namespace Logistics.Services;

public static class ServicesExtensions
{
    /// <summary>
    /// Set the tenant from the user's realm
    /// </summary>
    /// <param name="client"></param>
    public static void SetAuthority(this OidcClient client)
    {
        // An unsaved realm gives an authority ending in "/auth/realms/". Example: realm "north"
        // gives "{LoginHost}/auth/realms/north".
        var realm = Preferences.Get("__realm", string.Empty);
        client.Options.Authority = $"{OidAuthState.LoginHost}/auth/realms/{realm}";
    }

    public static string EndSessionEndpoint(this OidcClient client)
    {
        return $"{client.Options.Authority}/protocol/openid-connect/logout";
    }

    /// <summary>
    /// Holt eine Übersetzung per Schlüssel und formatiert sie optional mit Argumenten.
    /// </summary>
    public static async Task<string> GetTranslation(
        this ITranslator translator,
        int key, Dictionary<string, string>? args = null)
    {
        // IMemoryCache is resolved from App.ServiceProvider, so it must be registered there, as
        // ConfigureServices does.
        var memoryCache = App.ServiceProvider.GetService<IMemoryCache>()!;
        var translationTemplate = await GetTranslationTemplate(key, translator, memoryCache);
        return FormatTranslationMessage(translator, key, translationTemplate, args);
    }

    private static async Task<string> GetTranslationTemplate(int key, ITranslator translator, IMemoryCache memoryCache)
    {
        if (memoryCache.TryGetValue(key, out string cachedTranslation))
        {
            return cachedTranslation;
        }

        var apiTranslation = await FetchTranslationFromApi(key, translator);
        // Empty results are not cached, so a key whose fetch failed is requested again on the next
        // call.
        if (!string.IsNullOrEmpty(apiTranslation))
            memoryCache.Set(key, apiTranslation);
        return apiTranslation;
    }

    private static async Task<string> FetchTranslationFromApi(int key, ITranslator translator)
    {
        try
        {
            var sapClient = App.ServiceProvider.GetService<FlurlSapClient>()!;
            // Requests the setting named "MobileLogisticsLang", with tenant "lng" plus the
            // UiLanguage enum name and the numeric key as identification. The first match wins.
            var translationResult = await sapClient.WithHeader("Retry", true)
                .Request("configuration/settings/search/findAllByIdentificationAndApplicationNameAndTenantName")
                .AppendQueryParam("name", "MobileLogisticsLang", false, NullValueHandling.Ignore)
                .AppendQueryParam("tenant", $"lng{translator.UiLanguage()}", false, NullValueHandling.Ignore)
                .AppendQueryParam("identification", key, NullValueHandling.Ignore)
                .GetJsonAsync<ConfigDto>(HttpCompletionOption.ResponseContentRead);

            return translationResult._embedded.settings.FirstOrDefault()?.applicationSettings ?? string.Empty;
        }
        catch (Exception)
        {
            // Any failure ends as an empty string and so leads to the local fallback, from the
            // network to a missing _embedded part.
            return string.Empty;
        }
    }

    private static string FormatTranslationMessage(
        ITranslator translator,
        int key, // wird noch benötigt falls Übersetzung von Midleware
        string translationTemplate,
        Dictionary<string, string>? args)
    {
        // Without args, a found template is returned as is, with its double quotes. The quote
        // stripping below applies only to the other paths.
        if (args is null && !string.IsNullOrEmpty(translationTemplate))
        {
            return translationTemplate;
        }

        try
        {
            // An empty template falls back to a local resource key made of a fixed prefix and the
            // number. Otherwise the dictionary values fill {0}, {1} in enumeration order, and the
            // keys are ignored. Example: "{0} of {1}" with values "3" and "5" gives "3 of 5".
            var result = string.IsNullOrEmpty(translationTemplate)
                ? translator.GetTranslation($"PRINEVIA_{key}")
                : string.Format(translationTemplate, [.. args.Values]);

            return result.Replace("\"",string.Empty);
        }
        catch (Exception)
        {
            // A FormatException, such as from a {2} with only two values, returns the unformatted
            // template.
            return translationTemplate;
        }
    }

    /// <summary>
    /// Reads the two-letter name of the translator's culture, or of the device UI culture when
    /// deviceLanguage is set. Anything other than EN or DE, and any exception, gives
    /// UiLanguages.En.
    /// </summary>
    public static UiLanguages UiLanguage(this ITranslator translator, bool deviceLanguage = false)
    {
        try
        {
            var name = deviceLanguage
                ? System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToUpperInvariant()
                : translator.CurrentCulture.TwoLetterISOLanguageName.ToUpperInvariant();

            if (name == "EN" || name == "DE")
            {
                return Enum.Parse<UiLanguages>(name);
            }

            return UiLanguages.En;
        }
        catch
        {
            return UiLanguages.En;
        }
    }

    public static MauiAppBuilder AddScanning(this MauiAppBuilder builder)
    {
        // The manufacturer test runs once at startup and picks the hardware scanner service or the
        // camera scanner as the singleton IBarcodeService.
        if (DeviceInfo.Manufacturer.Contains("Zebra", StringComparison.OrdinalIgnoreCase))
            builder.Services.AddSingleton<Interfaces.IBarcodeService, Logistics.Platforms.Android.Services.ZebraScannerService>();
        else
            builder.Services.AddSingleton<Interfaces.IBarcodeService, CameraScanner>();
        return builder;
    }

    public static MauiAppBuilder ConfigureServices(this MauiAppBuilder builder)
    {
        builder.Services.AddSingleton<LegacyMapper>();
        builder.Services.AddSingleton<Interfaces.IHubService, HubService>();

        builder.Services.AddSingleton<IMemoryCache, MemoryCache>();



        builder.Services.AddTransient<WebAuthenticatorBrowser>();
        // Transient, so each resolve reads the current realm from Preferences and a changed realm
        // applies to the next client.
        builder.Services.AddTransient(sp =>
        {
            var realm = Preferences.Get("__realm", "");
            var authority = $"{OidAuthState.LoginHost}/auth/realms/{realm}";
            // offline_access asks the server for a refresh token, which FetchToken uses for
            // renewal without a login.
            var options = new OidcClientOptions
            {
                Authority = authority,
                ClientId = Constants.ClientId,
                Scope = "openid phone zalraria-proxy-api-access email profile offline_access sap",
                RedirectUri = Constants.RedirectUri,
                Browser = sp.GetRequiredService<WebAuthenticatorBrowser>()
            };
            return new OidcClient(options);
        });

        builder.Services.AddSingleton<OidAuthState>();



        builder.Services.AddSingleton<HttpClientAuthorizationDelegatingHandler>();
        builder.Services.AddSingleton<HttpClientAnonymousDelegatingHandler>();
        builder.Services.AddSingleton<HttpClientSapDelegatingHandler>();

        IAsyncPolicy<HttpResponseMessage> noOpPolicy = Policy.NoOpAsync().AsAsyncPolicy<HttpResponseMessage>();

        // The three named clients share base address and Accept header. Only the delegating
        // handler on each sets them apart.
        builder.Services.AddHttpClient("BrabevoApi", client =>
        {
            client.BaseAddress = new Uri(OidAuthState.Host);
            client.DefaultRequestHeaders.Add("Accept", "application/json");
        }).AddHttpMessageHandler<HttpClientAuthorizationDelegatingHandler>();

        builder.Services.AddHttpClient("AnonymousBrabevoApi", client =>
        {
            client.BaseAddress = new Uri(OidAuthState.Host);
            client.DefaultRequestHeaders.Add("Accept", "application/json");
        }).AddHttpMessageHandler<HttpClientAnonymousDelegatingHandler>();

        builder.Services.AddHttpClient("SapApi", client =>
        {
            client.BaseAddress = new Uri(OidAuthState.Host);
            client.DefaultRequestHeaders.Add("Accept", "application/json");
        }).AddHttpMessageHandler<HttpClientSapDelegatingHandler>();


        builder.Services.AddSingleton<FlurlBrabevoClient>();
        builder.Services.AddSingleton<FlurlAnonymousBrabevoClient>();
        builder.Services.AddSingleton<FlurlSapClient>();
   


      
        return builder;
    }
}
