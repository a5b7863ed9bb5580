/*
 * Builds the app host by chaining library setup, fonts, translations, services, scanning and
 * page-model registration on one builder, then returns the built app.
 */
using banditoth.MAUI.Multilanguage;
using Logistics.Pages;
using Logistics.Resources.Translations;

namespace Logistics;

public static class MauiProgram
{
    public static MauiApp CreateMauiApp()
    {
        var builder = MauiApp.CreateBuilder();
        builder
            .UseMauiApp<App>()
            .UseMauiCommunityToolkit()
            .UseUraniumUI()
            .UseMultilanguage(AppResources.ResourceManager)
            .ConfigureFonts(fonts => fonts.AddFont("fa-solid-900.ttf", "FASolid"))
            .ConfigureServices()
            .AddScanning()
            .ConfigurePageModels();
        return builder.Build();
    }
}
