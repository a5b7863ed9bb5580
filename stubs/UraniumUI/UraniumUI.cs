// Stand-in for UraniumUI (material controls, pages, dialogs): written from how the app calls it;
// each field is a title label over a plain MAUI input control, bound both ways to the field.
using System.Collections;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Hosting;
using UraniumUI.Dialogs;

[assembly: XmlnsDefinition("http://schemas.enisn-projects.io/dotnet/maui/uraniumui/material", "UraniumUI.Material.Controls")]

namespace UraniumUI.Pages
{
    public class UraniumContentPage : ContentPage { }
}

namespace UraniumUI.Material.Extensions
{
    public static class UraniumExtensions
    {
        /// <summary>Registers IDialogService.</summary>
        public static MauiAppBuilder UseUraniumUI(this MauiAppBuilder builder)
        {
            builder.Services.AddSingleton<IDialogService, DialogService>();
            return builder;
        }
    }
}

namespace UraniumUI.Dialogs
{
    public interface IDialogService
    {
        Task<T> DisplayRadioButtonPromptAsync<T>(string message, IEnumerable<T> source, T selected = default, string accept = "Ok", string cancel = "Cancel", string displayMember = null);
    }

    /// <summary>Shows the options as an action sheet on the current page; cancel yields default.</summary>
    public class DialogService : IDialogService
    {
        /// <summary>
        /// The selected and accept arguments are ignored in this stub. An action sheet has no
        /// preselected option and no accept button, unlike UraniumUI's radio button prompt.
        /// </summary>
        public async Task<T> DisplayRadioButtonPromptAsync<T>(string message, IEnumerable<T> source, T selected = default, string accept = "Ok", string cancel = "Cancel", string displayMember = null)
        {
            var items = source.ToList();
            var texts = items.Select(i => (displayMember == null ? i : i?.GetType().GetProperty(displayMember)?.GetValue(i))?.ToString() ?? "").ToArray();
            var page = Application.Current.Windows[0].Page;
            page = page.Navigation.ModalStack.LastOrDefault() ?? (page as Shell)?.CurrentPage ?? page;
            var choice = await page.DisplayActionSheetAsync(message, cancel, null, texts);
            // The chosen text is matched back to the first item with that text, so two items that
            // display alike both yield the first of them.
            var index = Array.IndexOf(texts, choice);
            return index < 0 ? default : items[index];
        }
    }
}

namespace UraniumUI.Material.Controls
{
    /// <summary>Base of the fields: a title label above the field's own views.</summary>
    public class InputField : VerticalStackLayout
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(InputField));
        public static readonly BindableProperty AllowClearProperty = BindableProperty.Create(nameof(AllowClear), typeof(bool), typeof(InputField), true);
        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public bool AllowClear { get => (bool)GetValue(AllowClearProperty); set => SetValue(AllowClearProperty, value); }
        public static string GetTitle(BindableObject view) => (string)view.GetValue(TitleProperty);
        public static void SetTitle(BindableObject view, string value) => view.SetValue(TitleProperty, value);

        public InputField()
        {
            var title = new Label { FontSize = 12 };
            Bind(title, Label.TextProperty, nameof(Title));
            Add(title);
        }

        protected void Bind(BindableObject target, BindableProperty property, string path, BindingMode mode = BindingMode.OneWay) =>
            target.SetBinding(property, new Binding(path, mode, source: this));

        /// <summary>Adds the input view with a clear button beside it, shown while AllowClear.</summary>
        protected void AddInput(View input, Action clear)
        {
            var button = new Button { Text = "✕", Padding = 0 };
            button.Clicked += (s, e) => clear();
            Bind(button, IsVisibleProperty, nameof(AllowClear));
            var grid = new Grid { ColumnDefinitions = { new(GridLength.Star), new(GridLength.Auto) } };
            grid.Add(input);
            grid.Add(button, 1);
            Add(grid);
        }
    }

    public class TextField : InputField
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(TextField), null, BindingMode.TwoWay);
        public static readonly BindableProperty MaxLengthProperty = BindableProperty.Create(nameof(MaxLength), typeof(int), typeof(TextField), int.MaxValue);
        public static readonly BindableProperty IsReadOnlyProperty = BindableProperty.Create(nameof(IsReadOnly), typeof(bool), typeof(TextField), false);
        public static readonly BindableProperty KeyboardProperty = BindableProperty.Create(nameof(Keyboard), typeof(Keyboard), typeof(TextField), Keyboard.Default);
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public int MaxLength { get => (int)GetValue(MaxLengthProperty); set => SetValue(MaxLengthProperty, value); }
        public new bool IsReadOnly { get => (bool)GetValue(IsReadOnlyProperty); set => SetValue(IsReadOnlyProperty, value); }
        public Keyboard Keyboard { get => (Keyboard)GetValue(KeyboardProperty); set => SetValue(KeyboardProperty, value); }
        public Entry Entry { get; } = new();

        public TextField()
        {
            Bind(Entry, Entry.TextProperty, nameof(Text), BindingMode.TwoWay);
            Bind(Entry, Entry.MaxLengthProperty, nameof(MaxLength));
            Bind(Entry, Entry.IsReadOnlyProperty, nameof(IsReadOnly));
            Bind(Entry, Entry.KeyboardProperty, nameof(Keyboard));
            AddInput(Entry, () => Text = null);
        }

        public new bool Focus() => Entry.Focus();
    }

    public class EditorField : InputField
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(EditorField), null, BindingMode.TwoWay);
        public static readonly BindableProperty MaxLengthProperty = BindableProperty.Create(nameof(MaxLength), typeof(int), typeof(EditorField), int.MaxValue);
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public int MaxLength { get => (int)GetValue(MaxLengthProperty); set => SetValue(MaxLengthProperty, value); }

        public EditorField()
        {
            var editor = new Editor { AutoSize = EditorAutoSizeOption.TextChanges };
            Bind(editor, Editor.TextProperty, nameof(Text), BindingMode.TwoWay);
            Bind(editor, Editor.MaxLengthProperty, nameof(MaxLength));
            AddInput(editor, () => Text = null);
        }
    }

    public class DatePickerField : InputField
    {
        public static readonly BindableProperty DateProperty = BindableProperty.Create(nameof(Date), typeof(DateTime?), typeof(DatePickerField), null, BindingMode.TwoWay);
        public DateTime? Date { get => (DateTime?)GetValue(DateProperty); set => SetValue(DateProperty, value); }

        public DatePickerField()
        {
            var picker = new DatePicker();
            Bind(picker, DatePicker.DateProperty, nameof(Date), BindingMode.TwoWay);
            AddInput(picker, () => Date = null);
        }
    }

    /// <summary>A picker; SelectedValueChanged is raised whenever SelectedItem changes.</summary>
    public class PickerField : InputField
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IList), typeof(PickerField));
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(PickerField), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((PickerField)b).SelectedValueChanged?.Invoke(b, n));
        public IList ItemsSource { get => (IList)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public event EventHandler<object> SelectedValueChanged;

        public PickerField()
        {
            var picker = new Picker();
            Bind(picker, Picker.ItemsSourceProperty, nameof(ItemsSource));
            Bind(picker, Picker.SelectedItemProperty, nameof(SelectedItem), BindingMode.TwoWay);
            AddInput(picker, () => SelectedItem = null);
        }
    }

    public class CheckBox : HorizontalStackLayout
    {
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(CheckBox), false, BindingMode.TwoWay);
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(CheckBox));
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Microsoft.Maui.Graphics.Color), typeof(CheckBox));
        public bool IsChecked { get => (bool)GetValue(IsCheckedProperty); set => SetValue(IsCheckedProperty, value); }
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Microsoft.Maui.Graphics.Color Color { get => (Microsoft.Maui.Graphics.Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }

        public CheckBox()
        {
            var box = new Microsoft.Maui.Controls.CheckBox();
            var label = new Label { VerticalOptions = LayoutOptions.Center };
            box.SetBinding(Microsoft.Maui.Controls.CheckBox.IsCheckedProperty, new Binding(nameof(IsChecked), BindingMode.TwoWay, source: this));
            box.SetBinding(Microsoft.Maui.Controls.CheckBox.ColorProperty, new Binding(nameof(Color), source: this));
            label.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
            Add(box);
            Add(label);
        }
    }

    public class Chip : Button
    {
        public bool HasDropShadow { get => Shadow != null; set => Shadow = value ? new Shadow() : null; }
    }

    /// <summary>A bordered content view raising Tapped when tapped (or when SendTapped is called).</summary>
    public class ButtonView : Border
    {
        /// <summary>
        /// CommandParameter is only stored here. No command exists to receive it, and Tapped
        /// carries EventArgs.Empty.
        /// </summary>
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(ButtonView));
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        public event EventHandler Tapped;

        public ButtonView()
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) => SendTapped();
            GestureRecognizers.Add(tap);
        }

        public void SendTapped() => Tapped?.Invoke(this, EventArgs.Empty);
    }
}
