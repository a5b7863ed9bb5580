/*
 * Runs the simulated phone through tenant choice, the profile screen, sign-out, language,
 * scan-only settings and scanner hardware, and checks the stored auth state, preferences and shown
 * texts. Choosing a tenant must copy the ERP connection data and company policies from the seeded
 * tenant, and build a main menu of only the permissions the user holds. Sign-out must return to
 * the login page even when the sign-in host cannot be reached. That case is set up by reaching
 * through reflection into the private OIDC client of the current page model.
 */
using System.Reflection;
using IdentityModel.OidcClient;
using Logistics.Pages;
using Logistics.Pages.Profile;
using Logistics.Services;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Logistics.Tests;

public class TenantAndProfileTests(BackendFixture fixture) : AppTest(fixture)
{
    /// <summary>
    /// Order matters: the expected menu is compared to this sequence, so it must match the order in
    /// which the dashboard lists its entries.
    /// </summary>
    private static readonly PermissionEnum[] MenuPermissions =
    [
        PermissionEnum.GoodReceipt, PermissionEnum.StockPicklist, PermissionEnum.StockPacklist, PermissionEnum.StockInfo,
        PermissionEnum.StockCounting, PermissionEnum.ReArrangement, PermissionEnum.ReArrangementDraft
    ];

    [Fact]
    public async Task ChooseTenant_StoresTheErpAccessAndPolicies_AndShowsThePermittedMenu()
    {
        await StartAtLogin();
        await SignIn();
        var tenantId = await ChooseTenant();

        var seed = Backend.Store.Tenants.Single(t => t.Config.TenantId == tenantId);
        var auth = Phone.Services.GetRequiredService<OidAuthState>();
        Assert.Equal(seed.Config.Host, auth.SapHost);
        Assert.Equal(seed.Config.SapDatabase, auth.SapDatabase);
        Assert.Equal(seed.Config.SapUserName, auth.SapUserName);
        Assert.Equal(seed.SapPassword, auth.SapAccess);
        Assert.Equal(tenantId, auth.TenantId);

        var policies = seed.Config.CompanyPolicies;
        // Each preference is read with the opposite of the expected value as its default, so a key
        // that was never written fails the assertion.
        Assert.Equal(policies.HideQuantities, Phone.Preferences.Get("__hideQuantities", !policies.HideQuantities));
        Assert.Equal(policies.BulkScanEnabled, Phone.Preferences.Get("__bulkScanEnabledKeyName", !policies.BulkScanEnabled));
        Assert.Equal(policies.AdHocInventurEnabled, Phone.Preferences.Get("__adHocInventurEnabled", !policies.AdHocInventurEnabled));
        Assert.Equal(policies.ItemScanningCountingEnabled, Phone.Preferences.Get("__itemScanningCountingOnly", !policies.ItemScanningCountingEnabled));
        Assert.Equal(policies.SwitchUnitOfMeasureEnabled, Phone.Preferences.Get("__switchUnitOfMeasureEnabled", !policies.SwitchUnitOfMeasureEnabled));

        // Only permissions the user holds are kept, tested bit by bit against the parsed
        // subscription flags.
        var granted = OidAuthState.ParsePermissions(Backend.Store.Users.Single(u => u.Login == "anna").Subscription);
        var expected = MenuPermissions.Where(p => (granted & p) != 0).ToList();
        // Waits for the count first because the menu fills after the dashboard appears; the order
        // is checked after that.
        Assert.True(await Phone.WaitFor(p => ((DashboardPageModel)p.CurrentModel).MainMenu?.Count == expected.Count), await Phone.Show());
        Assert.Equal(expected, ((DashboardPageModel)Phone.CurrentModel).MainMenu.Select(e => e.Subscription));
        Assert.Empty(Phone.Errors);
    }

    [Fact]
    public async Task Profile_ShowsUserErpUserAndSupportCode_AndChangePasswordOpensTheSignInHost()
    {
        await SignedInOnProfile();
        var model = (ProfilePageModel)Phone.CurrentModel;
        var page = await Phone.Show();
        Assert.Equal("Anna Berger", model.UserName);
        Assert.Equal("MANAGER", model.SapUser);
        // The support code must be exactly six digits.
        Assert.Matches("^[0-9]{6}$", model.SupportCode);
        Assert.Contains("Anna Berger", page);
        Assert.Contains("MANAGER", page);
        Assert.Contains(model.SupportCode, page);

        // Cleared first so that exactly one opened URL can be attributed to the button press.
        Phone.OpenedUrls.Clear();
        await Phone.Run("ButtonPressed", "ico_129_security");
        var url = Assert.Single(Phone.OpenedUrls);
        // The password change must open the backend's sign-in host with the update-password action
        // in the query.
        Assert.StartsWith(Backend.Url.TrimEnd('/'), url.ToString());
        Assert.Contains("kc_action=UPDATE_PASSWORD", url.Query);
    }

    [Fact]
    public async Task Logout_ReturnsToLogin_AndARestartStartsThere()
    {
        await SignedInOnProfile();
        await Phone.Run("ButtonPressed", "ico_171_close");
        Assert.True(await Phone.WaitForPage<LoginPage>(), await Phone.Show());

        // Starting the phone again must also land on login, so sign-out must be persisted, not
        // only shown.
        await StartPhone();
        Assert.True(await Phone.WaitForPage<LoginPage>(), await Phone.Show());
        Assert.False(Phone.Services.GetRequiredService<OidAuthState>().IsAuthenticated);
    }

    [Fact]
    public async Task Logout_WithTheSignInHostUnreachable_StillSignsOutOnThePhone()
    {
        await SignedInOnProfile();
        SignInHostUnreachable<ProfilePageModel>();
        await Phone.Run("ButtonPressed", "ico_171_close");
        Assert.True(await Phone.WaitForPage<LoginPage>(), await Phone.Show());

        await SignIn();
        // After signing in again the phone is on the tenant list, so that page model's client is
        // cut off before signing out from its menu.
        SignInHostUnreachable<TenantsPageModel>();
        await Phone.Tap("☰");
        await Phone.Tap("menu_logout.png");
        Assert.True(await Phone.WaitForPage<LoginPage>(), await Phone.Show());
        Assert.False(Phone.Services.GetRequiredService<OidAuthState>().IsAuthenticated);
    }

    /// <summary>
    /// Reads the private _oidcClient field declared on TModel from the current model and points its
    /// authority at a host that cannot be reached; the current model must be of type TModel, or the
    /// cast or the null check fails.
    /// </summary>
    private void SignInHostUnreachable<TModel>() =>
        ((OidcClient)typeof(TModel).GetField("_oidcClient", BindingFlags.NonPublic | BindingFlags.Instance)!
            .GetValue(Phone.CurrentModel)!).Options.Authority = "http://localhost:1/auth/realms/none";

    [Fact]
    public async Task Language_SwitchesShownTextsToGermanAndBack()
    {
        await SignedInOnProfile();
        Assert.Contains("Log out", await Phone.Show());

        await ChooseLanguage("DE");
        // The chosen language is stored under "__languageCollected", read with an empty default so
        // a missing key fails.
        Assert.Equal("DE", Phone.Preferences.Get("__languageCollected", ""));
        Assert.Contains("Abmelden", await Phone.Show());

        await ChooseLanguage("EN");
        Assert.Equal("EN", Phone.Preferences.Get("__languageCollected", ""));
        Assert.Contains("Log out", await Phone.Show());
    }

    private async Task ChooseLanguage(string language)
    {
        await Phone.Go("LanguagePage");
        Assert.True(await Phone.WaitForPage<LanguagePage>(), await Phone.Show());
        await Phone.Set("SelectedLanguage", language);
        await Phone.Run("SaveCommand");
        Assert.True(await Phone.WaitForPage<ProfilePage>(), await Phone.Show());
    }

    [Fact]
    public async Task Settings_StoresTheScanOnlySwitches()
    {
        await SignedInOnProfile();
        await Phone.Go("SettingsPage");
        Assert.True(await Phone.WaitForPage<SettingsPage>(), await Phone.Show());
        await Phone.Set("ItemScanningGoodsReceiptEnabled", true);
        await Phone.Set("ItemScanningPicklistEnabled", false);
        await Phone.Set("ItemScanningCountingEnabled", true);
        await Phone.Run("SaveCommand");

        // Each switch is read back with the opposite default, so the values must have been saved;
        // the picklist switch off is stored as false.
        Assert.True(Phone.Preferences.Get("__itemScanningGoodsReceiptOnly", false));
        Assert.False(Phone.Preferences.Get("__itemScanningPicklistOnly", true));
        Assert.True(Phone.Preferences.Get("__itemScanningCountingOnly", false));
        Assert.True(await Phone.WaitForPage<ProfilePage>(), await Phone.Show());
    }

    [Fact]
    public async Task ScannerHardware_StoresTheChoice()
    {
        await SignedInOnProfile();
        await Phone.Go("ScannerHardwarePage");
        Assert.True(await Phone.WaitForPage<ScannerHardwarePage>(), await Phone.Show());
        await Phone.Set("SelectedScanner", "linea5");
        Phone.QueueAnswer("OK");
        // after the alert the page ends the app on purpose (ScannerHardwarePageModel.Save)
        await Assert.ThrowsAsync<DivideByZeroException>(() => Phone.Run("SaveCommand"));
        // The choice is saved before the page ends the app, and it differs from the "camera"
        // default.
        Assert.Equal("linea5", Phone.Preferences.Get("__scanner", "camera"));
    }
}
