// Stand-in for the phone's platform services (Android's Preferences, SecureStorage, DeviceInfo, ...), which
// MAUI's plain net10.0 assembly does not implement; set through MAUI's internal SetDefault/SetCurrent.
using System.Collections.Concurrent;
using System.Reflection;
using System.Text.Json;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Authentication;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Devices.Sensors;
using Microsoft.Maui.Networking;
using Microsoft.Maui.Storage;

namespace AndroidHost;

public static class PhoneServices
{
    /// <summary>Where the phone's own notes (browser opened, ...) go.</summary>
    public static Action<string> Log { get; set; } = Console.WriteLine;

    /// <summary>Sets every service; <paramref name="dataDir"/> null keeps the preferences in memory only.</summary>
    public static PhonePreferences Install(string dataDir, string manufacturer)
    {
        var prefs = new PhonePreferences(dataDir == null ? null : Path.Combine(dataDir, "preferences.json"));
        var appInfo = new PhoneAppInfo();
        Set(typeof(Preferences), prefs);
        Set(typeof(SecureStorage), new PhoneSecureStorage(prefs));
        Set(typeof(AppInfo), appInfo);
        Set(typeof(VersionTracking), Activator.CreateInstance(typeof(VersionTracking).Assembly.GetType("Microsoft.Maui.ApplicationModel.VersionTrackingImplementation")!, prefs, appInfo));
        Set(typeof(DeviceInfo), new PhoneDeviceInfo(manufacturer));
        Set(typeof(DeviceDisplay), new PhoneDisplay());
        Set(typeof(Connectivity), new PhoneConnectivity());
        Set(typeof(Accelerometer), new PhoneAccelerometer());
        Set(typeof(WebAuthenticator), new PhoneWebAuthenticator());
        Set(typeof(Browser), new PhoneBrowser());
        Set(typeof(Launcher), new PhoneBrowser());
        return prefs;
    }

    private static void Set(Type holder, object impl) =>
        holder.GetMethods(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
            .Single(m => m.Name is "SetDefault" or "SetCurrent" && m.GetParameters()[0].ParameterType.IsInstanceOfType(impl))
            .Invoke(null, [impl]);
}

/// <summary>Preferences as on the phone, kept in a JSON file when a file is given. Setting null removes the key.</summary>
public sealed class PhonePreferences(string file) : IPreferences
{
    private readonly ConcurrentDictionary<string, JsonElement> _values = file != null && File.Exists(file)
        ? new(JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file))) : new();

    private static string Key(string key, string sharedName) => string.IsNullOrEmpty(sharedName) ? key : $"{sharedName}:{key}";
    public bool ContainsKey(string key, string sharedName = null) => _values.ContainsKey(Key(key, sharedName));
    public void Remove(string key, string sharedName = null) { _values.TryRemove(Key(key, sharedName), out _); Save(); }
    public void Clear(string sharedName = null)
    {
        foreach (var k in _values.Keys.Where(k => string.IsNullOrEmpty(sharedName) ? !k.Contains(':') : k.StartsWith(sharedName + ":")))
            _values.TryRemove(k, out _);
        Save();
    }

    /// <summary>
    /// Any value that JSON can serialize is stored here, whereas MAUI's Preferences throws
    /// NotSupportedException for types it does not support.
    /// </summary>
    public void Set<T>(string key, T value, string sharedName = null)
    {
        if (value is null) Remove(key, sharedName);
        else { _values[Key(key, sharedName)] = JsonSerializer.SerializeToElement(value); Save(); }
    }

    public T Get<T>(string key, T defaultValue, string sharedName = null)
    {
        try { return _values.TryGetValue(Key(key, sharedName), out var v) ? v.Deserialize<T>() : defaultValue; }
        catch (JsonException) { return defaultValue; }
    }

    private void Save()
    {
        if (file == null) return;
        lock (_values)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file)!);
            File.WriteAllText(file, JsonSerializer.Serialize(_values));
        }
    }
}

/// <summary>
/// Values sit unencrypted in the preferences under the "secure" share name, unlike MAUI's
/// SecureStorage, which encrypts them with the platform's keystore.
/// </summary>
public sealed class PhoneSecureStorage(IPreferences prefs) : ISecureStorage
{
    private const string Shared = "secure";
    public Task<string> GetAsync(string key) => Task.FromResult(prefs.Get<string>(key, null, Shared));
    public Task SetAsync(string key, string value) { prefs.Set(key, value, Shared); return Task.CompletedTask; }
    public bool Remove(string key) { var had = prefs.ContainsKey(key, Shared); prefs.Remove(key, Shared); return had; }
    public void RemoveAll() => prefs.Clear(Shared);
}

public sealed class PhoneAppInfo : IAppInfo
{
    public string PackageName => "com.logistics.app";
    public string Name => "Logistics";
    public string VersionString => "1.0.0";
    public Version Version => new(1, 0, 0);
    public string BuildString => "1";
    public AppTheme RequestedTheme => AppTheme.Light;
    public AppPackagingModel PackagingModel => AppPackagingModel.Packaged;
    public LayoutDirection RequestedLayoutDirection => LayoutDirection.LeftToRight;
    /// <summary>
    /// Only logs a line, where MAUI opens the app's page in the system settings.
    /// </summary>
    public void ShowSettingsUI() => PhoneServices.Log("[phone] app settings opened");
}

public sealed class PhoneDeviceInfo(string manufacturer) : IDeviceInfo
{
    public string Model => "Host";
    public string Manufacturer => manufacturer;
    public string Name => "Console phone";
    public string VersionString => "14";
    public Version Version => new(14, 0);
    public DevicePlatform Platform => DevicePlatform.Android;
    public DeviceIdiom Idiom => DeviceIdiom.Phone;
    public DeviceType DeviceType => DeviceType.Virtual;
}

public sealed class PhoneDisplay : IDeviceDisplay
{
    public bool KeepScreenOn { get; set; }
    public DisplayInfo MainDisplayInfo => new(1080, 2400, 2.75, DisplayOrientation.Portrait, DisplayRotation.Rotation0);
    /// <summary>
    /// Never raised here, while MAUI raises it when the display changes, such as on rotation.
    /// </summary>
    public event EventHandler<DisplayInfoChangedEventArgs> MainDisplayInfoChanged { add { } remove { } }
}

public sealed class PhoneConnectivity : IConnectivity
{
    public IEnumerable<ConnectionProfile> ConnectionProfiles => [ConnectionProfile.WiFi];
    /// <summary>
    /// Access always reads Internet over WiFi and ConnectivityChanged is never raised, while MAUI
    /// reports the real network and its changes.
    /// </summary>
    public NetworkAccess NetworkAccess => NetworkAccess.Internet;
    public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged { add { } remove { } }
}

/// <summary>A phone lying still: monitoring starts and stops, no reading and no shake ever comes.</summary>
public sealed class PhoneAccelerometer : IAccelerometer
{
    public bool IsSupported => true;
    public bool IsMonitoring { get; private set; }
    /// <summary>
    /// Starting twice just keeps monitoring, while MAUI throws InvalidOperationException when the
    /// sensor is already monitoring.
    /// </summary>
    public void Start(SensorSpeed sensorSpeed) => IsMonitoring = true;
    public void Stop() => IsMonitoring = false;
    public event EventHandler<AccelerometerChangedEventArgs> ReadingChanged { add { } remove { } }
    public event EventHandler ShakeDetected { add { } remove { } }
}

/// <summary>
/// The system browser sign-in: follows the authorize URL's redirects without a person (the sign-in stand-in
/// answers at once) until one points at the callback URL, and returns that URL's query parameters.
/// </summary>
public sealed class PhoneWebAuthenticator : IWebAuthenticator
{
    public Task<WebAuthenticatorResult> AuthenticateAsync(WebAuthenticatorOptions options) => AuthenticateAsync(options, default);

    public async Task<WebAuthenticatorResult> AuthenticateAsync(WebAuthenticatorOptions options, CancellationToken token)
    {
        PhoneBrowser.Open(options.Url);
        using var http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
        var url = options.Url;
        for (var hop = 0; hop < 10; hop++)
        {
            HttpResponseMessage response;
            try { response = await http.GetAsync(url, token); }
            catch (HttpRequestException e) { throw new TaskCanceledException($"the browser could not open {url}: {e.Message}"); } // the user closes it
            using var _ = response;
            var location = response.Headers.Location;
            if (location == null)
                throw new TaskCanceledException($"sign-in page answered {(int)response.StatusCode} without returning to the app");
            url = location.IsAbsoluteUri ? location : new Uri(url, location);
            if (url.ToString().StartsWith(options.CallbackUrl.ToString(), StringComparison.OrdinalIgnoreCase))
                return new WebAuthenticatorResult(url);
        }
        throw new TaskCanceledException("too many redirects");
    }
}

/// <summary>Browser and launcher: the page that would open is printed (and raised as Opened, as is each sign-in page).</summary>
public sealed class PhoneBrowser : IBrowser, ILauncher
{
    public static event Action<Uri> Opened;
    public Task<bool> OpenAsync(Uri uri, BrowserLaunchOptions options) => OpenAsync(uri);
    public Task<bool> OpenAsync(Uri uri) { Open(uri); return Task.FromResult(true); }

    internal static void Open(Uri uri)
    {
        PhoneServices.Log($"[browser] {uri}");
        Opened?.Invoke(uri);
    }
    /// <summary>
    /// Always true here, whereas MAUI answers whether some app on the device can open the URI.
    /// </summary>
    public Task<bool> CanOpenAsync(Uri uri) => Task.FromResult(true);
    public Task<bool> TryOpenAsync(Uri uri) => OpenAsync(uri);
    public Task<bool> OpenAsync(OpenFileRequest request) { PhoneServices.Log($"[launcher] {request.File?.FullPath}"); return Task.FromResult(true); }
}
