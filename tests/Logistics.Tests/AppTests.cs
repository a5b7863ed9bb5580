/*
 * Runs the app end to end on a PhoneHost against the shared backend: start-up, sign-in, the trial
 * link, a refused user and a user without tenants. Backend.Store.SignInUser picks who the backend
 * signs in before LoginCommand runs, and each test starts the phone through the AppTest helpers on
 * the test's own data directory.
 */
using Logistics.Pages;
using Logistics.Pages.Profile;
using Logistics.Services;
using Logistics.Shells;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Logistics.Tests;

public class StartAndSignInTests(BackendFixture fixture) : AppTest(fixture)
{
    [Fact]
    public async Task Start_ShowsSplashThenLogin_AndAfterSignInARestartOpensTheShell()
    {
        await StartPhone();
        Assert.True(await Phone.WaitForPage<LoginPage>(), await Phone.Show());
        // Checked after the wait: ShownPages keeps the page history, so the splash must be its
        // first entry even though the login page is showing now.
        Assert.IsType<SplashPage>(Phone.ShownPages[0]);
        Assert.IsType<AnonymousShell>(Phone.Window.Page);
        await SignIn();

        // The second start disposes the first phone and starts another on the same DataDir, so the
        // sign-in kept there must lead straight to AppShell and the tenant list without
        // LoginCommand.
        await StartPhone();
        Assert.True(await Phone.WaitFor(p => p.Window.Page is AppShell), await Phone.Show());
        Assert.True(await Phone.WaitForPage<TenantsPage>(), await Phone.Show());
    }

    [Fact]
    public async Task SignIn_ReachesTheTenantList()
    {
        await StartAtLogin();
        await SignIn();
        // Waited for, because the tenant list fills in after the page appears.
        Assert.True(await Phone.WaitFor(p => ((TenantsPageModel)p.CurrentModel).MainMenu.Count == 2), await Phone.Show());
        Assert.Contains("Demo GmbH", await Phone.Show());
        Assert.Empty(Phone.Errors);
    }

    [Fact]
    public async Task Trial_OpensTheRegistrationPage_WithoutSigningIn()
    {
        await StartAtLogin();
        await Phone.Run("TrialCommand");
        // The trial opens exactly one external URL, on the backend's registration path, and leaves
        // the user signed out on the login page.
        var url = Assert.Single(Phone.OpenedUrls);
        Assert.StartsWith(Backend.Url.TrimEnd('/'), url.ToString());
        Assert.Contains("/protocol/openid-connect/registrations", url.AbsolutePath);
        Assert.IsType<LoginPage>(Phone.CurrentPage);
        Assert.False(Phone.Services.GetRequiredService<OidAuthState>().IsAuthenticated);
    }

    [Fact]
    public async Task RefusedSignIn_StaysOnTheLoginPage()
    {
        await StartAtLogin();
        Backend.Store.SignInUser = "rita";
        await Phone.Run("LoginCommand");
        Assert.IsType<LoginPage>(Phone.CurrentPage);
        Assert.IsType<AnonymousShell>(Phone.Window.Page);
        Assert.False(Phone.Services.GetRequiredService<OidAuthState>().IsAuthenticated);
        Assert.Empty(Phone.Dialogs); // the app says nothing (LoginPageModel.Login ignores the refusal)
        Assert.Empty(Phone.Errors);
    }

    [Fact]
    public async Task UserWithoutTenants_SeesAnEmptyTenantList()
    {
        await StartAtLogin();
        Backend.Store.SignInUser = "nora";
        await Phone.Run("LoginCommand");
        Assert.True(await Phone.WaitForPage<TenantsPage>(), await Phone.Show());
        // WaitIdle comes first so that an empty MainMenu is the loaded result and not a list still
        // being filled.
        await Phone.WaitIdle();
        Assert.Empty(((TenantsPageModel)Phone.CurrentModel).MainMenu);
        Assert.Empty(Phone.Dialogs);
        Assert.Empty(Phone.Errors);
    }

    private string Translate(string key) =>
        Phone.Services.GetRequiredService<banditoth.MAUI.Multilanguage.Interfaces.ITranslator>().GetTranslation(key);
}
