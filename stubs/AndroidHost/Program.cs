// Stand-in for the phone: the console is its screen and touch. Start (backend stand-in on 5080):
//   LOGISTICS_SERVER=http://127.0.0.1:5080 dotnet run --project stubs/AndroidHost [-- --fresh]
// LOGISTICS_MANUFACTURER (default Generic; Zebra takes AddScanning's Zebra branch), LOGISTICS_DATA (the phone's storage
// folder; --fresh empties it first), LOGISTICS_TRACE=1 (print each exception thrown). Type "help" for the commands.
using AndroidHost;

const string Help = """
    go <route>              Shell navigation (ProfilePage, .., //home)
    set <property> <value>  enter a value into the page model's property ("null" for none; a picker's choice by its text)
    run <command> [arg]     run the page model's command (LoginCommand or Login), with its argument
    tap <row|list.row|text> tap a list row by index (a grouped list counts the rows of all its groups), or by its
                            text a button, switch or check box, toolbar item, picker choice or list row
    search [text]           type into the page's search bar and press its search button
    answer [text]           answer the open dialog (alert: its accept text or yes, else no; list: text or index)
    scan <code>             scan a barcode (into the camera view when it is open)
    back                    the back button
    show                    print the page
    quit
    """;

var data = Environment.GetEnvironmentVariable("LOGISTICS_DATA")
    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LogisticsHost");
if (args.Contains("--fresh") && Directory.Exists(data))
    Directory.Delete(data, true);
Console.WriteLine($"[phone] server {Environment.GetEnvironmentVariable("LOGISTICS_SERVER") ?? "(the app's own)"}, storage {data}");

using var host = await PhoneHost.StartAsync(dataDir: data, manufacturer: Environment.GetEnvironmentVariable("LOGISTICS_MANUFACTURER") ?? "Generic");
var printed = "";
var printing = new SemaphoreSlim(1, 1);
async Task Print(bool always = false)
{
    await printing.WaitAsync();
    try
    {
        var text = await host.Show();
        if (always || text != printed) Console.WriteLine(printed = text);
    }
    finally { printing.Release(); }
}

var pageShown = new SemaphoreSlim(0);
host.PageShown += _ => pageShown.Release();
host.DialogShown += d => Console.WriteLine($"?? {d}   (answer ...)");
_ = Task.Run(async () =>
{
    while (true)
    {
        await pageShown.WaitAsync();
        await host.WaitIdle();
        await Print();
    }
});
await Print();

while (Console.ReadLine() is { } line)
{
    var parts = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
    if (parts.Length == 0) continue;
    var rest = parts.Length > 1 ? parts[1] : null;
    try
    {
        switch (parts[0].ToLowerInvariant())
        {
            case "quit" or "exit": return;
            case "help" or "?": Console.WriteLine(Help); continue;
            case "show": await Print(true); continue;
            case "go": await host.Go(rest); break;
            case "back": await host.Back(); break;
            case "tap": await host.Tap(rest); break;
            case "scan": await host.Scan(rest); break;
            case "search": await host.Search(rest); break;
            case "answer": await host.Answer(rest ?? ""); break;
            case "set":
                var kv = rest?.Split(' ', 2) ?? [];
                await host.Set(kv[0], kv.Length > 1 ? kv[1] : "");
                break;
            case "run":
                var commandAndArg = rest?.Split(' ', 2) ?? [];
                await host.Run(commandAndArg[0], commandAndArg.Length > 1 ? commandAndArg[1] : null);
                break;
            default: Console.WriteLine("unknown command; type help"); continue;
        }
        await Print();
    }
    catch (Exception e)
    {
        Console.WriteLine($"!! {e.GetType().Name}: {e.Message}");
    }
}
