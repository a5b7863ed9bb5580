using AndroidHost;
using Backend;
using Logistics.Pages;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Logistics.Tests;

/// <summary>One backend stand-in for the whole assembly: the app reads LOGISTICS_SERVER once per process.</summary>
public sealed class BackendFixture : IAsyncLifetime
{
    public BackendHost Backend { get; private set; }

    public Task InitializeAsync()
    {
        Backend = BackendHost.Start("http://127.0.0.1:0");
        Environment.SetEnvironmentVariable("LOGISTICS_SERVER", Backend.Url.TrimEnd('/'));
        return Task.CompletedTask;
    }

    public async Task DisposeAsync() => await Backend.DisposeAsync();
}

[CollectionDefinition("app")]
public sealed class AppCollection : ICollectionFixture<BackendFixture>;

/// <summary>Base of the app tests: a fresh phone data dir per test, and the phone started on it.</summary>
[Collection("app")]
public abstract class AppTest(BackendFixture fixture) : IDisposable
{
    protected readonly BackendHost Backend = fixture.Backend;
    protected readonly string DataDir = Directory.CreateTempSubdirectory("logistics-test-").FullName;
    protected PhoneHost Phone;

    protected async Task<PhoneHost> StartPhone()
    {
        Phone?.Dispose();
        Backend.Store.SignInUser = "anna";
        Phone = await PhoneHost.StartAsync(Backend.Url, DataDir);
        return Phone;
    }

    /// <summary>Starts the phone and waits past the splash for the login page.</summary>
    protected async Task<PhoneHost> StartAtLogin()
    {
        await StartPhone();
        Assert.True(await Phone.WaitForPage<LoginPage>(), await Phone.Show());
        return Phone;
    }

    protected async Task SignIn(string user = "anna")
    {
        Backend.Store.SignInUser = user;
        await Phone.Run("LoginCommand");
        Assert.True(await Phone.WaitForPage<TenantsPage>(), await Phone.Show());
    }

    /// <summary>Taps the tenant in row <paramref name="row"/> and returns the tenant's id.</summary>
    protected async Task<int> ChooseTenant(int row = 0)
    {
        Assert.True(await Phone.WaitFor(p => ((TenantsPageModel)p.CurrentModel).MainMenu.Count > row), await Phone.Show());
        var tenantId = ((TenantsPageModel)Phone.CurrentModel).MainMenu[row].Configuration.TenantId;
        await Phone.Tap(row.ToString());
        Assert.True(await Phone.WaitForPage<DashboardPage>(), await Phone.Show());
        return tenantId;
    }

    protected async Task SignedInOnProfile()
    {
        await StartAtLogin();
        await SignIn();
        await ChooseTenant();
        await Phone.Go("ProfilePage");
        Assert.True(await Phone.WaitForPage<Pages.Profile.ProfilePage>(), await Phone.Show());
    }

    public void Dispose()
    {
        Phone?.Dispose();
        try { Directory.Delete(DataDir, true); } catch (IOException) { }
    }
}
