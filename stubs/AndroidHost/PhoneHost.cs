// Stand-in for the phone running the app: starts MauiProgram headless on a UI loop, opens the App's window,
// shows pages and dialogs as text and takes the user's touches as calls. Used by the console and the tests.
using System.Collections;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Windows.Input;
using BarcodeScanner.Mobile;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Logistics;
using Logistics.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Hosting;

namespace AndroidHost;

/// <summary>A dialog the app shows: an alert (Buttons: accept, cancel), an action sheet or a prompt.</summary>
public sealed class Dialog
{
    public string Kind { get; init; }
    public string Title { get; init; }
    public string Message { get; init; }
    public string Cancel { get; init; }
    public IReadOnlyList<string> Buttons { get; init; }
    public string Answer { get; internal set; }
    public bool IsAnswered => Reply.Task.IsCompleted;
    internal TaskCompletionSource<string> Reply { get; } = new(TaskCreationOptions.RunContinuationsAsynchronously);

    public override string ToString() =>
        $"{Kind}: {Title}{(string.IsNullOrEmpty(Message) ? "" : " - " + Message)} [{string.Join(" | ", Buttons.Where(b => b != null))}]";
}

public sealed class PhoneHost : IDisposable
{
    private readonly ConcurrentQueue<string> _answers = new();
    private readonly List<Dialog> _dialogs = [];
    private Func<Dialog, string> _dialogAnswer;

    public UiLoop Loop { get; private init; }
    public MauiApp MauiApp { get; private set; }
    public IServiceProvider Services => MauiApp.Services;
    public Application App { get; private set; }
    public Window Window { get; private set; }
    public PhonePreferences Preferences { get; private init; }
    public List<Uri> OpenedUrls { get; } = [];

    /// <summary>
    /// Exceptions nothing in the app caught: thrown on the UI loop, or in a task nobody awaited (reported when
    /// collected). A failure inside Dispatcher.DispatchAsync stays silent, as on the phone: set LOGISTICS_TRACE=1
    /// to print every exception as it is thrown.
    /// </summary>
    public List<Exception> Errors { get; } = [];

    /// <summary>Every page that appeared, in order.</summary>
    public List<Page> ShownPages { get; } = [];

    /// <summary>Raised on the UI loop when a page appears, and when a dialog is shown.</summary>
    public event Action<Page> PageShown;
    public event Action<Dialog> DialogShown;

    /// <summary>
    /// Starts the app as the phone does. <paramref name="serverUrl"/> sets LOGISTICS_SERVER (read once per process);
    /// <paramref name="dataDir"/> keeps the preferences in a file (null: in memory); <paramref name="manufacturer"/>
    /// is DeviceInfo.Manufacturer ("Zebra" takes AddScanning's Zebra branch); <paramref name="dialogAnswer"/> answers
    /// dialogs (null answer: left pending for <see cref="Answer"/>). One host at a time per process: MAUI's
    /// services, dispatcher and Application.Current are process-wide.
    /// </summary>
    public static async Task<PhoneHost> StartAsync(string serverUrl = null, string dataDir = null, string manufacturer = "Generic",
        Func<Dialog, string> dialogAnswer = null)
    {
        if (serverUrl != null)
            Environment.SetEnvironmentVariable("LOGISTICS_SERVER", serverUrl.TrimEnd('/'));
        // A phone always has a language: the machine's (LANG), else English.
        if (CultureInfo.CurrentUICulture.Equals(CultureInfo.InvariantCulture))
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("en-US");
        var loop = new UiLoop();
        loop.Install();
        var host = new PhoneHost { Loop = loop, Preferences = PhoneServices.Install(dataDir, manufacturer), _dialogAnswer = dialogAnswer };
        PhoneBrowser.Opened += host.OnOpened;
        loop.Unhandled += host.OnError;
        TaskScheduler.UnobservedTaskException += host.OnUnobserved;
        if (Environment.GetEnvironmentVariable("LOGISTICS_TRACE") == "1")
            AppDomain.CurrentDomain.FirstChanceException += (_, e) =>
                Console.Error.WriteLine($"[trace] {e.Exception.GetType().Name}: {e.Exception.Message} (in {e.Exception.TargetSite?.DeclaringType?.Name}.{e.Exception.TargetSite?.Name})");
        await loop.Invoke(host.Open);
        await host.WaitIdle();
        return host;
    }

    public static PhoneHost Start(string serverUrl = null, string dataDir = null, string manufacturer = "Generic", Func<Dialog, string> dialogAnswer = null) =>
        StartAsync(serverUrl, dataDir, manufacturer, dialogAnswer).GetAwaiter().GetResult();

    private void OnUnobserved(object sender, UnobservedTaskExceptionEventArgs e) => OnError(e.Exception.InnerException ?? e.Exception);

    private void OnError(Exception e)
    {
        lock (Errors) Errors.Add(e);
        Console.Error.WriteLine($"[app] unhandled: {e}");
    }

    private void OnOpened(Uri uri)
    {
        lock (OpenedUrls) OpenedUrls.Add(uri);
    }

    private void Open()
    {
        // The phone holds all the app's assemblies; runtime XAML finds a library's xmlns only in a loaded one.
        foreach (var dll in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
            try { Assembly.Load(AssemblyName.GetAssemblyName(dll)); } catch (Exception) { } // native or foreign files
        MauiApp = Logistics.MauiProgram.CreateMauiApp();
        // The handlers a phone would give the app and its window: no views, only the MauiContext that
        // animations, DI-built shell pages and dialogs look up; dialogs come here through MAUI's keyed services.
        var context = new MauiContext(new DialogServices(MauiApp.Services, this));
        App = (Application)MauiApp.Services.GetRequiredService<IApplication>();
        App.PageAppearing += (_, page) =>
        {
            page.IsPlatformEnabled = true; // lets its dialogs through
            ShownPages.Add(page);
            PageShown?.Invoke(page);
        };
        App.Handler = new HeadlessHandler(context);
        Window = (Window)((IApplication)App).CreateWindow(new ActivationState(context));
        Window.Handler = new HeadlessHandler(context);
        Window.PropertyChanged += (_, e) =>
        {
            if (e.PropertyName != nameof(Window.Page)) return;
            RenewDialogs();
            Loop.Dispatch(ShowShellContent); // once the page is in the window
        };
        ((IWindow)Window).Created();
        ((IWindow)Window).Activated();
        ShowShellContent();
    }

    /// <summary>After the window's page changes: a shell builds its current tab's page when the platform shows it.</summary>
    private void ShowShellContent()
    {
        RenewDialogs();
        if (Window.Page is not Shell shell) return;
        shell.Navigated -= OnShellNavigated;
        shell.Navigated += OnShellNavigated;
        if (shell.CurrentItem?.CurrentItem?.CurrentItem is IShellContentController content)
            content.GetOrCreateContent();
    }

    /// <summary>The window's alert manager drops its subscription when the window's page changes: renew it.</summary>
    private void RenewDialogs()
    {
        var alerts = typeof(Window).GetProperty("AlertManager", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(Window)!;
        if (alerts.GetType().GetProperty("Subscription")!.GetValue(alerts) == null)
            alerts.GetType().GetMethod("Subscribe")!.Invoke(alerts, null);
    }

    private void OnShellNavigated(object sender, ShellNavigatedEventArgs e) => ShowShellContent();

    /// <summary>The page on screen: the top modal page, else the shell's or navigation page's current page.</summary>
    public Page CurrentPage => Window?.Navigation.ModalStack.LastOrDefault() ?? Window?.Page switch
    {
        Shell shell => shell.CurrentPage ?? shell,
        NavigationPage nav => nav.CurrentPage,
        var page => page
    };

    public object CurrentModel => CurrentPage?.BindingContext;

    /// <summary>Every dialog shown so far, in order; <see cref="PendingDialogs"/> those still waiting for an answer.</summary>
    public IReadOnlyList<Dialog> Dialogs { get { lock (_dialogs) return _dialogs.ToList(); } }
    public IReadOnlyList<Dialog> PendingDialogs => Dialogs.Where(d => !d.IsAnswered).ToList();

    /// <summary>Queues an answer for the next dialog (used before the dialog shows).</summary>
    public void QueueAnswer(string answer) => _answers.Enqueue(answer);

    public Task<bool> WaitIdle(int quietMs = 150, int timeoutMs = 30000) => Loop.WaitIdle(quietMs, timeoutMs);

    /// <summary>Waits (checking on the UI loop) until <paramref name="condition"/> holds; false on timeout.</summary>
    public async Task<bool> WaitFor(Func<PhoneHost, bool> condition, int timeoutMs = 15000)
    {
        var end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
        while (DateTime.UtcNow < end)
        {
            if (await Loop.Invoke(() => condition(this))) return true;
            await Task.Delay(20);
        }
        return false;
    }

    public Task<bool> WaitForPage<TPage>(int timeoutMs = 15000) where TPage : Page => WaitFor(h => h.CurrentPage is TPage, timeoutMs);

    /// <summary>Runs <paramref name="action"/> on the UI loop, waits until the app is idle, and rethrows if it failed.</summary>
    private async Task Act(Func<Task> action)
    {
        var task = await Loop.Invoke<Task>(() => action() ?? Task.CompletedTask);
        await WaitIdle();
        if (task.IsFaulted) await task;
    }

    /// <summary>Shell navigation, e.g. "ProfilePage", "..", "//home".</summary>
    public Task Go(string route) => Act(() => Shell.Current.GoToAsync(route));

    /// <summary>The phone's back button.</summary>
    public Task Back() => Act(() =>
    {
        var page = (Page)Window.Navigation.ModalStack.LastOrDefault() ?? Window.Page;
        page.SendBackButtonPressed();
        return Task.CompletedTask;
    });

    /// <summary>Executes a command of the current page model (name with or without "Command"), as its button would.</summary>
    public Task Run(string command, object arg = null) => Act(() =>
    {
        var model = CurrentModel ?? throw new InvalidOperationException("the current page has no model");
        var property = model.GetType().GetProperty(command) ?? model.GetType().GetProperty(command + "Command");
        if (property?.GetValue(model) is not ICommand cmd)
            throw new ArgumentException($"{model.GetType().Name} has no command {command}");
        var parameterType = cmd.GetType().GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IRelayCommand<>))?.GetGenericArguments()[0];
        if (arg is string text && parameterType != null && parameterType != typeof(string) && parameterType != typeof(object))
            arg = Convert(text, parameterType);
        if (!cmd.CanExecute(arg))
            throw new InvalidOperationException($"{command} cannot execute now");
        if (cmd is IAsyncRelayCommand asyncCommand)
            return asyncCommand.ExecuteAsync(arg);
        cmd.Execute(arg);
        return Task.CompletedTask;
    });

    /// <summary>
    /// Enters a value into a property of the current page model (a dotted path reaches into nested objects); a text that
    /// the property's type can't take picks the item a picker on the page shows with that text.
    /// </summary>
    public Task Set(string property, object value) => Act(() =>
    {
        object target = CurrentModel ?? throw new InvalidOperationException("the current page has no model");
        var path = property.Split('.');
        foreach (var part in path[..^1])
            target = Property(target, part).GetValue(target);
        var info = Property(target, path[^1]);
        info.SetValue(target, value is string text ? Convert(text, info.PropertyType, CurrentPage) : value);
        return Task.CompletedTask;
    });

    private static PropertyInfo Property(object target, string name) =>
        target?.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)
        ?? throw new ArgumentException($"{target?.GetType().Name ?? "null"} has no property {name}");

    private static object Convert(string text, Type type, Page page = null)
    {
        if (text == "null") return null;
        var plain = Nullable.GetUnderlyingType(type) ?? type;
        if (plain.IsEnum) return Enum.Parse(plain, text, true);
        var converter = TypeDescriptor.GetConverter(plain);
        if (converter.CanConvertFrom(typeof(string))) return converter.ConvertFromInvariantString(text);
        var choice = Choices(page, text).FirstOrDefault(c => type.IsInstanceOfType(c.picker.ItemsSource[c.index]));
        return choice.picker?.ItemsSource[choice.index] ?? throw new ArgumentException($"cannot enter text into a {type.Name}");
    }

    /// <summary>Each picker on the page that shows a choice with the text, and that choice's index.</summary>
    private static IEnumerable<(Picker picker, int index)> Choices(Page page, string text) => page == null ? [] :
        Elements(page).OfType<Picker>().Where(p => p.ItemsSource != null).Select(p => (p, Choice(p, text))).Where(c => c.Item2 >= 0);

    /// <summary>The index of the picker's choice shown as <paramref name="text"/>, else of the one it begins ("02" for "02 - Main"); -1 none.</summary>
    private static int Choice(Picker picker, string text)
    {
        var shown = picker.Items.ToList();
        var index = shown.FindIndex(s => string.Equals(s, text, StringComparison.OrdinalIgnoreCase));
        return index >= 0 ? index : shown.FindIndex(s => s.StartsWith(text + " ", StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Taps a row of a list on the page: "3" (the first list with a row 3) or "1.3" (list 1 as <see cref="Show()"/>
    /// numbers them; a grouped list numbers the rows of all its groups in turn). Else, by its text: a toolbar item, a
    /// button, a switch or check box (or its label beside it), a tappable view, a picker's choice, or a list row showing
    /// that text (a text-less button or toolbar item goes by its image's file name).
    /// </summary>
    public Task Tap(string target) => Act(() =>
    {
        var page = CurrentPage;
        var lists = Elements(page).Where(e => e is ItemsView or ListView).ToList();
        var address = target.Split('.');
        if (address.Length <= 2 && address.All(a => int.TryParse(a, out _)))
        {
            var index = int.Parse(address[^1]);
            var list = address.Length == 2 ? lists.ElementAtOrDefault(int.Parse(address[0])) : lists.FirstOrDefault(l => Items(l).Count > index);
            if (list == null || Items(list).Count <= index)
                throw new ArgumentException($"no list on {page.GetType().Name} with a row {target}");
            TapRow(list, index);
        }
        else if (page.ToolbarItems.FirstOrDefault(t => Caption(t) == target) is IMenuItemController toolbarItem)
            toolbarItem.Activate();
        else if (Tappable(page).FirstOrDefault(e => Elements(e).Any(x => Caption(x) == target) || Labelled(e, target)) is { } element)
            TapOn(element);
        else if (Choices(page, target).FirstOrDefault() is { picker: not null } choice)
            choice.picker.SelectedIndex = choice.index;
        else if (lists.SelectMany(l => Items(l).Cast<object>().Select((item, i) => (list: l, i, row: RowView(l, item))))
                     .FirstOrDefault(r => r.row != null && Elements(r.row).Any(x => Caption(x) == target)) is { list: not null } hit)
            TapRow(hit.list, hit.i);
        else
            throw new ArgumentException($"nothing to tap with the text {target}");
        return Task.CompletedTask;
    });

    /// <summary>A row's tap gesture, else its selection (toggled in a multi-select list), else its button.</summary>
    private static void TapRow(Element list, int index)
    {
        var item = Items(list)[index];
        var row = RowView(list, item);
        var rowElements = row == null ? [] : Elements(row).ToList();
        if (rowElements.FirstOrDefault(e => e is View v && v.GestureRecognizers.OfType<TapGestureRecognizer>().Any()) is { } gesture)
            TapOn(gesture);
        else if (list is SelectableItemsView { SelectionMode: SelectionMode.Multiple } multiple)
        {
            if (!multiple.SelectedItems.Remove(item))
                multiple.SelectedItems.Add(item);
        }
        else if (list is SelectableItemsView { SelectionMode: not SelectionMode.None } selectable)
            selectable.SelectedItem = item;
        else if (rowElements.OfType<Button>().FirstOrDefault(b => b.Command != null || !string.IsNullOrEmpty(Caption(b))) is { } button)
            button.SendClicked();
        else if (list is ListView listView)
            listView.NotifyRowTapped(index, row?.Parent as Cell);
        else
            throw new ArgumentException("the row has nothing to tap");
    }

    /// <summary>A switch or check box with a label beside it (in its layout; in a grid, in its row) that shows the text.</summary>
    private static bool Labelled(Element e, string text) => e is Switch or CheckBox && e.Parent is Layout layout
        && layout.Children.OfType<Label>().Any(l => Caption(l) == text && (layout is not Grid || Grid.GetRow(l) == Grid.GetRow((BindableObject)e)));

    private static IEnumerable<Element> Tappable(Element root) => Elements(root).Where(e =>
        e is Button or RadioButton or Switch or CheckBox || e is View v && v.GestureRecognizers.OfType<TapGestureRecognizer>().Any());

    private static void TapOn(Element element)
    {
        switch (element)
        {
            case Button button: button.SendClicked(); return;
            case RadioButton radio: radio.IsChecked = true; return;
            case Switch toggle: toggle.IsToggled = !toggle.IsToggled; return;
            case CheckBox box: box.IsChecked = !box.IsChecked; return;
        }
        foreach (var tap in ((View)element).GestureRecognizers.OfType<TapGestureRecognizer>())
            typeof(TapGestureRecognizer).GetMethod("SendTapped", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(tap, [element, null]);
    }

    /// <summary>
    /// Types the text into the page's search bar (its TextChanged runs) and presses its search button, which sends its
    /// SearchCommand with its SearchCommandParameter; no text: an empty bar's search.
    /// </summary>
    public Task Search(string text) => Act(() =>
    {
        var bar = Elements(CurrentPage).OfType<SearchBar>().FirstOrDefault() ?? throw new InvalidOperationException($"{CurrentPage.GetType().Name} has no search bar");
        if (!string.IsNullOrEmpty(text) || !string.IsNullOrEmpty(bar.Text))
            bar.Text = text ?? "";
        ((ISearchBarController)bar).OnSearchButtonPressed();
        return Task.CompletedTask;
    });

    /// <summary>
    /// A barcode scan: into the camera view when the camera scanner is open, else as the hardware scanner sends it.
    /// </summary>
    public Task Scan(string code) => Act(() =>
    {
        if (Window.Navigation.ModalStack.LastOrDefault() is { } modal && Elements(modal).OfType<CameraView>().FirstOrDefault() is { } camera)
        {
            if (!camera.SendDetected(code, BarcodeFormats.Code128))
                throw new InvalidOperationException("the camera is not scanning");
        }
        else
            WeakReferenceMessenger.Default.Send(new ScanningMessage(new ScannerPayload
            {
                Barcode = new BarcodeResult { RawValue = code, DisplayValue = code, RawData = Encoding.UTF8.GetBytes(code), BarcodeType = BarcodeTypes.Text, BarcodeFormat = BarcodeFormats.Code128 },
                ScannerType = ScannerTypeEnum.Hardware
            }));
        return Task.CompletedTask;
    });

    /// <summary>
    /// Answers the oldest pending dialog: an alert's accept text (or yes/ok/empty) accepts, anything else cancels;
    /// an action sheet takes a button's text or index (else cancel); a prompt takes the text (its cancel text: null).
    /// </summary>
    public Task Answer(string text) => Act(() =>
    {
        var dialog = PendingDialogs.FirstOrDefault() ?? throw new InvalidOperationException("no dialog is open");
        Reply(dialog, text ?? "");
        return Task.CompletedTask;
    });

    private static void Reply(Dialog dialog, string text)
    {
        dialog.Answer = text;
        dialog.Reply.TrySetResult(text);
    }

    private Task<string> Show(Dialog dialog)
    {
        lock (_dialogs) _dialogs.Add(dialog);
        DialogShown?.Invoke(dialog);
        var answer = _answers.TryDequeue(out var queued) ? queued : _dialogAnswer?.Invoke(dialog);
        if (answer != null) Reply(dialog, answer);
        return dialog.Reply.Task;
    }

    private async Task<bool> OnAlert(Page page, AlertArguments a)
    {
        var text = await Show(new Dialog { Kind = "alert", Title = a.Title, Message = a.Message, Cancel = a.Cancel, Buttons = [a.Accept, a.Cancel] });
        return a.Accept != null && (string.Equals(text, a.Accept, StringComparison.OrdinalIgnoreCase) || text is "" or "y" or "yes" or "ok" or "true");
    }

    private async Task<string> OnActionSheet(Page page, ActionSheetArguments a)
    {
        var buttons = a.Buttons.Where(b => b != null).Prepend(a.Destruction).Where(b => b != null).ToList();
        var text = await Show(new Dialog { Kind = "choose", Title = a.Title, Cancel = a.Cancel, Buttons = [.. buttons, a.Cancel] });
        return buttons.FirstOrDefault(b => string.Equals(b, text, StringComparison.OrdinalIgnoreCase))
            ?? (int.TryParse(text, out var i) && i >= 0 && i < buttons.Count ? buttons[i] : a.Cancel);
    }

    private async Task<string> OnPrompt(Page page, PromptArguments a)
    {
        var text = await Show(new Dialog { Kind = "prompt", Title = a.Title, Message = a.Message, Cancel = a.Cancel, Buttons = [a.Accept, a.Cancel] });
        return string.Equals(text, a.Cancel, StringComparison.OrdinalIgnoreCase) ? null : text;
    }

    /// <summary>The current page as text: type, title, toolbar, then each visible text, field, switch and list row.</summary>
    public Task<string> Show() => Loop.Invoke(() => Describe(CurrentPage));

    public static string Describe(Page page)
    {
        if (page == null) return "(no page)";
        var sb = new StringBuilder($"== {page.GetType().Name}");
        if (!string.IsNullOrEmpty(page.Title)) sb.Append($" \"{page.Title}\"");
        sb.AppendLine();
        if (page.ToolbarItems.Count > 0)
            sb.AppendLine("   toolbar: " + string.Join(" | ", page.ToolbarItems.Select(Caption)));
        var lists = 0;
        Describe(page, sb, ref lists);
        return sb.ToString().TrimEnd();
    }

    private static void Describe(Element element, StringBuilder sb, ref int lists)
    {
        if (element is VisualElement { IsVisible: false }) return;
        if (element is ItemsView or ListView)
        {
            sb.AppendLine($"   list {lists++} ({Items(element).Count}):");
            var i = 0;
            foreach (var group in Grouped(element) ? Source(element).Cast<object>() : [null])
            {
                if (group != null)
                    sb.AppendLine($"     -- {Header(element, group)}");
                foreach (var item in ((IEnumerable)group ?? Source(element)).Cast<object>())
                    if (i < 50)
                        sb.AppendLine($"     [{i++}] {Text(RowView(element, item)) ?? item?.ToString()}"
                            + (element is SelectableItemsView { SelectionMode: SelectionMode.Multiple } multiple && multiple.SelectedItems.Contains(item) ? "  (selected)" : ""));
            }
            return;
        }
        foreach (var text in Texts(element))
            sb.AppendLine("   " + text);
        foreach (var child in ((IVisualTreeElement)element).GetVisualChildren().OfType<Element>())
            Describe(child, sb, ref lists);
    }

    /// <summary>A label's text, a button's or toolbar item's text (or its image's file name or glyph).</summary>
    private static string Caption(Element e) => (e switch
    {
        Label l => l.FormattedText?.ToString() ?? l.Text,
        Button b => string.IsNullOrEmpty(b.Text) ? Name(b.ImageSource) : b.Text,
        ToolbarItem t => string.IsNullOrEmpty(t.Text) ? Name(t.IconImageSource) : t.Text,
        RadioButton r => r.Content?.ToString(),
        _ => null
    })?.Trim();

    private static string Name(ImageSource image) => (image as FileImageSource)?.File ?? (image as FontImageSource)?.Glyph;

    /// <summary>What a person reads off one element (its children not included).</summary>
    private static IEnumerable<string> Texts(Element e)
    {
        var text = e switch
        {
            Label l => Caption(l),
            Entry en => $"[{en.Text}]" + (string.IsNullOrEmpty(en.Placeholder) ? "" : $" ({en.Placeholder})"),
            Editor ed => $"[{ed.Text}]",
            SearchBar s => $"search [{s.Text}]",
            Button b when b.Command != null || !string.IsNullOrEmpty(Caption(b)) => $"<{Caption(b)}>",
            Switch s => $"switch {(s.IsToggled ? "on" : "off")}",
            CheckBox c => $"[{(c.IsChecked ? "x" : " ")}]",
            RadioButton r => $"({(r.IsChecked ? "o" : " ")}) {Caption(r)}",
            Picker p => $"picker [{(p.SelectedIndex >= 0 ? p.Items[p.SelectedIndex] : "")}] ({string.Join(" | ", p.Items)})",
            DatePicker d => $"date [{d.Date:d}]",
            _ => null
        };
        return string.IsNullOrWhiteSpace(text) || text == "[]" ? [] : [text];
    }

    private static IEnumerable<Element> Elements(Element root)
    {
        if (root is VisualElement { IsVisible: false }) yield break;
        yield return root;
        foreach (var child in ((IVisualTreeElement)root).GetVisualChildren().OfType<Element>())
            foreach (var e in Elements(child))
                yield return e;
    }

    private static bool Grouped(Element list) => list is GroupableItemsView { IsGrouped: true };

    /// <summary>What the list is given: its items, or for a grouped list its groups.</summary>
    private static IList Source(Element list) =>
        ((list as ItemsView)?.ItemsSource ?? (list as ListView)?.ItemsSource)?.Cast<object>().ToList() ?? [];

    /// <summary>The rows of a list: its items, or the items of each of its groups in turn.</summary>
    private static IList Items(Element list) =>
        Grouped(list) ? Source(list).Cast<object>().SelectMany(g => ((IEnumerable)g).Cast<object>()).ToList() : Source(list);

    /// <summary>A group's header: drawn with the list's group header template, else the group's key.</summary>
    private static string Header(Element list, object group) =>
        Text(Build(((GroupableItemsView)list).GroupHeaderTemplate, list, group))
        ?? (group.GetType().GetProperty("Key")?.GetValue(group) ?? group).ToString();

    private static string Text(View view) => view == null ? null : string.Join(" | ", Elements(view).SelectMany(Texts));

    /// <summary>The row a list would show for <paramref name="item"/>, built from its item template.</summary>
    private static View RowView(Element list, object item) => Build((list as ItemsView)?.ItemTemplate ?? (list as ListView)?.ItemTemplate, list, item);

    private static View Build(DataTemplate template, Element list, object context)
    {
        if (template is DataTemplateSelector selector) template = selector.SelectTemplate(context, list);
        var content = template?.CreateContent();
        var view = content as View ?? (content as ViewCell)?.View;
        if (view == null) return null;
        if (content is Cell cell) cell.Parent = list; else view.Parent = list;
        ((BindableObject)content).BindingContext = context;
        return view;
    }

    public void Dispose()
    {
        PhoneBrowser.Opened -= OnOpened;
        TaskScheduler.UnobservedTaskException -= OnUnobserved;
        Loop.Invoke(() => (MauiApp as IDisposable)?.Dispose()).Wait(5000);
        Loop.Dispose();
    }

    /// <summary>A handler with no platform view: it only carries the MauiContext.</summary>
    private sealed class HeadlessHandler : ElementHandler<IElement, object>
    {
        public HeadlessHandler(IMauiContext context) : base(new PropertyMapper<IElement, HeadlessHandler>()) => SetMauiContext(context);
        protected override object CreatePlatformElement() => new();
    }

    /// <summary>The app's services plus the keyed dialog handlers MAUI's alert manager asks for.</summary>
    private sealed class DialogServices(IServiceProvider inner, PhoneHost host) : IKeyedServiceProvider
    {
        public object GetService(Type type) => type == typeof(IKeyedServiceProvider) ? this : inner.GetService(type);

        public object GetKeyedService(Type type, object key) => key switch
        {
            "Microsoft.Maui.Controls.DisplayAlert" => (Func<Page, AlertArguments, Task<bool>>)host.OnAlert,
            "Microsoft.Maui.Controls.DisplayActionSheet" => (Func<Page, ActionSheetArguments, Task<string>>)host.OnActionSheet,
            "Microsoft.Maui.Controls.DisplayPrompt" => (Func<Page, PromptArguments, Task<string>>)host.OnPrompt,
            _ => (inner as IKeyedServiceProvider)?.GetKeyedService(type, key)
        };

        public object GetRequiredKeyedService(Type type, object key) =>
            GetKeyedService(type, key) ?? throw new InvalidOperationException($"no service {type} for {key}");
    }
}
