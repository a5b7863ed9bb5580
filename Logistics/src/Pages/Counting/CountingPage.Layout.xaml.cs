/*
 * Builds the counting list page in code: a scan toolbar button, a "General" header with count
 * date, counter, counted progress, reference and remark, a two-tab bar, and a grouped list of
 * counting lines. All values bind by path name to the page's binding context, while styles and
 * colours are read once from the application's resources by GetResource. The page and the tab host
 * are registered by name in the page's name scope. Tab changes go to OnSelectedTabIndexChanged,
 * and row taps go to OnSelectionChanged. Row views come from the LoadDataTemplate method.
 */
namespace Logistics.Pages.Counting;

using banditoth.MAUI.Multilanguage;
using Logistics.Controls;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Sharpnado.Tabs;

public partial class CountingPage : BaseContentPage<CountingPageModel>
{
    /// <summary>
    /// Set to the page itself, and registered under the name "This" in the page's name scope.
    /// </summary>
    private CountingPage This = null!;
    private TabHostView TabHostButton = null!;

    private void InitializeLayout()
    {
        // Reuses any name scope the page already has, otherwise creates one, so names registered
        // here sit alongside existing ones.
        var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
        NameScope.SetNameScope(this, nameScope);
        nameScope.RegisterName("This", this);
        This = this;

        // 设置右上角扫描按钮
        var scanButtonItem = new ToolbarItem
        {
            Order = ToolbarItemOrder.Primary,
            Priority = 0
        };
        scanButtonItem.SetAppTheme<ImageSource>(MenuItem.IconImageSourceProperty, "ico_200_barcode_white", "ico_200_barcode_white");
        // The command binds by name to ScanCommand on the page's binding context.
        scanButtonItem.SetBinding(MenuItem.CommandProperty, "ScanCommand");
        ToolbarItems.Add(scanButtonItem);

        // The style is looked up once from application resources and assigned directly, so later
        // changes to that resource do not restyle the label.
        var generalLabel = new Label
        {
            Padding = new Thickness(0, 0, 0, 10),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Style = GetResource<Style>("BodyXLLabelStyle")
        };
        generalLabel.SetBinding(Label.TextProperty, Translate("General"));

        var detailGrid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star)
            },
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)
            },
            ColumnSpacing = 20
        };
        detailGrid.Add(CreateCaptionLabel("CountingDate"), 0, 0);
        detailGrid.Add(CreateValueLabel("CountingListDetail.CountDateTimeFormatted"), 1, 0);
        detailGrid.Add(CreateCaptionLabel("Counter"), 0, 1);
        detailGrid.Add(CreateValueLabel("Counte.Name"), 1, 1);
        detailGrid.Add(CreateCaptionLabel("CountedCap"), 0, 2);

        // Shows the counted number, the translated CountedFromTo text and the total line count
        // side by side, e.g. 3, the separator text, then 10.
        var countedStack = new HorizontalStackLayout();
        countedStack.Add(CreateValueLabel("CountedLinesCount"));
        var countedFromToLabel = new Label
        {
            Style = GetResource<Style>("BodyMLabelStyle"),
            Margin = new Thickness(5, 0, 5, 0)
        };
        countedFromToLabel.SetBinding(Label.TextProperty, Translate("CountedFromTo"));
        countedStack.Add(countedFromToLabel);
        countedStack.Add(CreateValueLabel("AllCountingLines.Count"));
        detailGrid.Add(countedStack, 1, 2);

        detailGrid.Add(CreateCaptionLabel("Reference"), 0, 3);
        detailGrid.Add(CreateValueLabel("CountingListDetail.Reference"), 1, 3);
        detailGrid.Add(CreateCaptionLabel("Remark"), 0, 4);
        detailGrid.Add(CreateValueLabel("CountingListDetail.Remarks"), 1, 4);

        // Registered by name so it can be found as "TabHostButton"; its selected index is bound to
        // SelectedIndex.
        TabHostButton = new TabHostView
        {
            Padding = new Thickness(0, 20, 0, 0),
            HeightRequest = 60
        };
        nameScope.RegisterName("TabHostButton", TabHostButton);
        TabHostButton.SetBinding(TabHostView.SelectedIndexProperty, "SelectedIndex");
        TabHostButton.SelectedTabIndexChanged += OnSelectedTabIndexChanged;
        // Tab index 0 is NotCounted and starts selected, and index 1 is Counted.
        TabHostButton.Tabs.Add(CreateTab("ico_215_new", "NotCounted", true));
        TabHostButton.Tabs.Add(CreateTab("ico_216_tagchecked", "Counted", false));

        var headerGrid = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)
            }
        };
        headerGrid.Add(generalLabel, 0, 0);
        headerGrid.Add(detailGrid, 0, 1);
        headerGrid.Add(TabHostButton, 0, 2);

        var headerContainer = new Grid();
        headerContainer.Add(headerGrid);

        var countingLinesView = new CollectionView
        {
            Margin = new Thickness(10, 20, 0, 10),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        countingLinesView.SetBinding(ItemsView.ItemsSourceProperty, "CountingLines");
        // With IsGrouped set, the bound CountingLines is read as a sequence of groups; each group
        // uses the page resource "LoadDataTemplate" as its header.
        countingLinesView.IsGrouped = true;
        countingLinesView.SelectionMode = SelectionMode.Single;
        countingLinesView.SelectionChanged += OnSelectionChanged;
        countingLinesView.GroupHeaderTemplate = (DataTemplate)Resources["LoadDataTemplate"];
        // The item template calls the LoadDataTemplate method each time it needs a new row view;
        // this is a different thing from the resource of the same name used for group headers.
        countingLinesView.ItemTemplate = new DataTemplate(LoadDataTemplate);

        var listContainer = new Grid();
        listContainer.Add(countingLinesView);

        var rootGrid = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Star)
            }
        };
        rootGrid.Add(headerContainer, 0, 0);
        rootGrid.Add(listContainer, 0, 1);

        // Sets the Frame holding the root grid as Body; the -22 bottom margin extends it past the
        // page's bottom edge.
        Body = new Frame
        {
            Margin = new Thickness(0, 0, 0, -22),
            Content = rootGrid
        };
    }

    /// <summary>
    /// Binds a translation key in the small body style; the static helpers use no page state.
    /// </summary>
    private static Label CreateCaptionLabel(string translationKey)
    {
        var label = new Label { Style = GetResource<Style>("BodySLabelStyle") };
        label.SetBinding(Label.TextProperty, Translate(translationKey));
        return label;
    }

    private static Label CreateValueLabel(string path)
    {
        var label = new Label { Style = GetResource<Style>("BodyMLabelStyle") };
        label.SetBinding(Label.TextProperty, path);
        return label;
    }

    /// <summary>
    /// Builds one underlined tab with its icon above the label, a fixed width of 150 and an icon
    /// size of 24, and binds its label to a translation key.
    /// </summary>
    private static MaterialUnderlinedTabItem CreateTab(string icon, string labelKey, bool isSelected)
    {
        var tab = new MaterialUnderlinedTabItem
        {
            Style = GetResource<Style>("BottomTabStyle"),
            IconImageSource = ImageSource.FromFile(icon),
            IconOptions = IconOptions.TopIcon,
            SelectedTabColor = GetResource<Color>("LornedexOrange"),
            UnselectedLabelColor = GetResource<Color>("DarkGray"),
            IconTextSpacing = 10
        };
        // Only the first tab passes true, so the bar opens on NotCounted until the SelectedIndex
        // binding says otherwise.
        if (isSelected)
        {
            tab.IsSelected = true;
        }
        tab.WidthRequest = 150;
        tab.IconSize = 24;
        tab.SetBinding(TabTextItem.LabelProperty, Translate(labelKey));
        return tab;
    }

    /// <summary>
    /// Turns a translation key into the binding that the translation markup extension produces, so
    /// labels bind translated text just as in XAML.
    /// </summary>
    private static BindingBase Translate(string key) =>
        ((IMarkupExtension<BindingBase>)new TranslationExtension { Key = key }).ProvideValue(null!);

    /// <summary>
    /// Reads only the application-level dictionary, not the page's own; the indexer throws if the
    /// key is absent, and the cast throws if the entry is not a T.
    /// </summary>
    private static T GetResource<T>(string key) => (T)Application.Current!.Resources[key];
}
