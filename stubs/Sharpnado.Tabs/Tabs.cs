// Stand-in for Sharpnado.Tabs: written from how the app calls it; a row of tabs, a tap selects one,
// and SelectedTabIndexChanged reports the new index.
using System.Collections.ObjectModel;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

[assembly: XmlnsDefinition("http://sharpnado.com", "Sharpnado.Tabs")]

namespace Sharpnado.Tabs;

public enum IconOptions { TopIcon, LeftIcon, IconOnly, TextOnly }

public class TabItem : ContentView
{
    public static readonly BindableProperty IsSelectedProperty = BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(TabItem), false,
        propertyChanged: (b, o, n) => ((TabItem)b).Update());
    public bool IsSelected { get => (bool)GetValue(IsSelectedProperty); set => SetValue(IsSelectedProperty, value); }
    protected virtual void Update() { }
    protected override void OnParentSet() { base.OnParentSet(); Update(); }
}

public class TabTextItem : TabItem
{
    public static readonly BindableProperty LabelProperty = BindableProperty.Create(nameof(Label), typeof(string), typeof(TabTextItem));
    public string Label { get => (string)GetValue(LabelProperty); set => SetValue(LabelProperty, value); }
    /// <summary>
    /// These two colors are plain properties in this stub, not bindable ones as in Sharpnado, so
    /// they cannot be bound or styled. A change to them shows only at the next Update.
    /// </summary>
    public Color SelectedTabColor { get; set; } = Colors.Black;
    public Color UnselectedLabelColor { get; set; } = Colors.Gray;
}

/// <summary>Icon, label and an underline shown while selected.</summary>
public class MaterialUnderlinedTabItem : TabTextItem
{
    readonly Image icon = new();
    readonly Label label = new() { HorizontalTextAlignment = TextAlignment.Center };
    readonly BoxView underline = new() { HeightRequest = 2 };
    /// <summary>
    /// The stack is always vertical, so LeftIcon still puts the icon above the label. Sharpnado
    /// lays it out to the left of the label.
    /// </summary>
    readonly StackBase stack = new VerticalStackLayout();

    public MaterialUnderlinedTabItem()
    {
        label.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, new Binding(nameof(Label), source: this));
        Content = new VerticalStackLayout { stack, underline };
    }

    public ImageSource IconImageSource { get => icon.Source; set => icon.Source = value; }
    public double IconSize { get => icon.HeightRequest; set => icon.HeightRequest = icon.WidthRequest = value; }
    public double IconTextSpacing { get => stack.Spacing; set => stack.Spacing = value; }
    public IconOptions IconOptions { get; set; }

    protected override void Update()
    {
        stack.Clear();
        if (IconOptions != IconOptions.TextOnly) stack.Add(icon);
        if (IconOptions != IconOptions.IconOnly) stack.Add(label);
        label.TextColor = IsSelected ? SelectedTabColor : UnselectedLabelColor;
        underline.Color = SelectedTabColor;
        underline.IsVisible = IsSelected;
    }
}

public class TabHostView : ContentView
{
    public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(TabHostView), 0, BindingMode.TwoWay,
        propertyChanged: (b, o, n) => ((TabHostView)b).Select((int)n, true));
    readonly Grid row = new();

    public TabHostView()
    {
        Content = row;
        Tabs.CollectionChanged += (s, e) =>
        {
            row.Clear();
            row.ColumnDefinitions.Clear();
            foreach (var tab in Tabs)
            {
                row.ColumnDefinitions.Add(new(GridLength.Star));
                row.Add(tab, row.ColumnDefinitions.Count - 1);
                if (tab.GestureRecognizers.Count == 0)
                {
                    var tap = new TapGestureRecognizer();
                    tap.Tapped += (_, _) => SelectedIndex = Tabs.IndexOf(tab);
                    tab.GestureRecognizers.Add(tap);
                }
            }
            Select(SelectedIndex, false);
        };
    }

    public ObservableCollection<TabItem> Tabs { get; } = new();
    public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }
    public int SelectedTabIndex { get => SelectedIndex; set => SelectedIndex = value; }
    public event EventHandler<SelectedPositionChangedEventArgs> SelectedTabIndexChanged;

    void Select(int index, bool raise)
    {
        for (var i = 0; i < Tabs.Count; i++) Tabs[i].IsSelected = i == index;
        if (raise) SelectedTabIndexChanged?.Invoke(this, new SelectedPositionChangedEventArgs(index));
    }
}
