/*
 * Builds the return-detail page in code. It lays out item header, ordered and counted quantities,
 * the quantity entry with package picker and +/- buttons, the batch and serial lists, and the
 * action button. The batch and serial lists share one grid row, and their visibility is bound to
 * ItemBatch and ItemSerial. The quantity field's column span is bound to QuantityColSpan, so it
 * can widen when the picker is hidden.
 */
using Logistics.Controls;
using banditoth.MAUI.Multilanguage;
using UraniumUI.Material.Controls;
using Microsoft.Maui.Controls.Xaml;
using Newtonsoft.Json;

namespace Logistics.Pages.Picklist;

public partial class PicklistDetailReturnPage : BaseContentPage<PicklistDetailReturnPageModel>
{
    /// <summary>
    /// Held as a field because the code-behind focuses it and rewrites its text when stepping the
    /// quantity.
    /// </summary>
    private TextField fldQty;

    /// <summary>
    /// The page's view, built in code: item header, quantity entry with package choice, the booked
    /// batch or serial lines, and the action button.
    /// </summary>
    private void InitializeComponent()
    {
        var infoItem = new ToolbarItem { Order = ToolbarItemOrder.Primary, Priority = 0 };
        infoItem.SetBinding(MenuItem.TextProperty, Translate("Item"));
        infoItem.SetBinding(MenuItem.CommandProperty, "InfoCommand");
        ToolbarItems.Add(infoItem);
        var scanItem = new ToolbarItem { Order = ToolbarItemOrder.Primary, Priority = 1 };
        scanItem.SetBinding(MenuItem.TextProperty, Translate("Barcode"));
        scanItem.SetBinding(MenuItem.CommandProperty, "ScanCommand");
        ToolbarItems.Add(scanItem);

        var header = new Grid { ColumnDefinitions = { new(GridLength.Auto), new(GridLength.Star) }, RowDefinitions = { new(GridLength.Auto), new(GridLength.Auto), new(GridLength.Auto) }, ColumnSpacing = 20 };
        header.Add(CreateLabel(Translate("NumberAbbr"), "BodySLabelStyle"), 0, 0);
        header.Add(CreateLabel(new Binding("OrderItem.ItemCode"), "BodyMLabelStyle"), 1, 0);
        header.Add(CreateLabel(Translate("Name"), "BodySLabelStyle"), 0, 1);
        header.Add(CreateLabel(new Binding("OrderItem.ItemName"), "BodyMLabelStyle"), 1, 1);
        header.Add(CreateLabel(Translate("Unit"), "BodySLabelStyle"), 0, 2);
        header.Add(CreateLabel(new Binding("OrderItem.MeasureUnitCode"), "BodyMLabelStyle"), 1, 2);

        var quantities = new Grid { ColumnDefinitions = { new(GridLength.Star), new(GridLength.Star) }, RowDefinitions = { new(GridLength.Auto), new(GridLength.Auto) } };
        quantities.Add(CreateLabel(Translate("Ordered"), "BodySLabelStyle"), 0, 0);
        quantities.Add(CreateLabel(Translate("Counted"), "BodySLabelStyle"), 1, 0);
        var orderedLabel = CreateLabel(new Binding("OrderItem.OrderedQty", stringFormat: "{0:0.##}"), "BodyXLLabelStyle");
        orderedLabel.SetBinding(IsVisibleProperty, "ShowQuantity");
        quantities.Add(orderedLabel, 0, 1);
        quantities.Add(CreateLabel(new Binding("OrderItem.CountedQty", stringFormat: "{0:0.##}"), "BodyXLLabelStyle"), 1, 1);

        var entry = new Grid { ColumnDefinitions = { new(GridLength.Star), new(GridLength.Star) }, RowDefinitions = { new(GridLength.Auto), new(GridLength.Auto) }, ColumnSpacing = 10 };
        fldQty = new TextField { Style = FindStyle("TextFieldStyle"), Keyboard = Keyboard.Numeric, MaxLength = 30 };
        fldQty.SetBinding(InputField.TitleProperty, Translate("Quantity"));
        fldQty.SetBinding(TextField.TextProperty, new Binding("Quantity", BindingMode.TwoWay));
        fldQty.SetBinding(IsVisibleProperty, "ItemClassic");
        entry.Add(fldQty, 0, 0);
        fldQty.SetBinding(Grid.ColumnSpanProperty, "QuantityColSpan");
        var packagePicker = new PickerField { Style = FindStyle("PickerFieldStyle"), AllowClear = false };
        packagePicker.SetBinding(InputField.TitleProperty, Translate("AssignPackage"));
        packagePicker.SetBinding(PickerField.ItemsSourceProperty, "Packages");
        packagePicker.SetBinding(PickerField.SelectedItemProperty, "SelectedPackage");
        packagePicker.SetBinding(IsVisibleProperty, "ShowPackagingAllocation");
        packagePicker.SelectedValueChanged += OnPickerChanged;
        entry.Add(packagePicker, 1, 0);
        var increment = new Button { Text = "+", Style = FindStyle("ButtonSecondaryStyle") };
        increment.Clicked += OnIncrement_Clicked;
        increment.SetBinding(IsVisibleProperty, "ItemClassic");
        entry.Add(increment, 0, 1);
        var decrement = new Button { Text = "-", Style = FindStyle("ButtonSecondaryStyle") };
        decrement.Clicked += OnDecrement_Clicked;
        decrement.SetBinding(IsVisibleProperty, "ItemClassic");
        entry.Add(decrement, 1, 1);

        var batchList = new CollectionView { SelectionMode = SelectionMode.Single, ItemTemplate = CreateBatchItemTemplate(), Header = CreateLabel(Translate("SelectedBatch"), "BodyLLabelStyle") };
        batchList.SetBinding(ItemsView.ItemsSourceProperty, "PicklistBatchLines");
        batchList.SetBinding(IsVisibleProperty, "ItemBatch");
        batchList.SelectionChanged += OnBatchSelectionChanged;
        var serialList = new CollectionView { SelectionMode = SelectionMode.Single, ItemTemplate = CreateSerialNumberItemTemplate(), Header = CreateLabel(Translate("SelectedSerial"), "BodyLLabelStyle") };
        serialList.SetBinding(ItemsView.ItemsSourceProperty, "PicklistSerialLines");
        serialList.SetBinding(IsVisibleProperty, "ItemSerial");
        serialList.SelectionChanged += OnSerialSelectionChanged;

        var action = new Button { Margin = new Thickness(0, 0, 0, 10), BackgroundColor = Application.Current?.Resources.TryGetValue("LornedexBlue", out var blue) == true ? blue as Color : null };
        action.SetBinding(Button.TextProperty, "ActionButtonDesc");
        action.SetBinding(Button.CommandProperty, "ActionCommand");

        var root = new Grid { RowDefinitions = { new(GridLength.Auto), new(GridLength.Auto), new(GridLength.Auto), new(GridLength.Star), new(GridLength.Auto) }, RowSpacing = 15 };
        root.Add(header, 0, 0);
        root.Add(quantities, 0, 1);
        root.Add(entry, 0, 2);
        root.Add(batchList, 0, 3);
        root.Add(serialList, 0, 3);
        root.Add(action, 0, 4);
        Body = new Frame { Margin = new Thickness(0, 0, 0, -22), Content = root };
    }

    /// <summary>
    /// The translation extension object is passed on directly as the binding for the given key.
    /// </summary>
    private static BindingBase Translate(string key) => new TranslationExtension { Key = key };

    /// <summary>
    /// The style is looked up through FindStyle, so a missing key leaves the label unstyled rather
    /// than failing.
    /// </summary>
    private Label CreateLabel(BindingBase text, string style)
    {
        var label = new Label { Style = FindStyle(style) };
        label.SetBinding(Label.TextProperty, text);
        return label;
    }

    /// <summary>
    /// Called once per batch row, so each row gets its own views. The bindings are string paths
    /// resolved against the row's data, so a renamed property leaves the label blank without an
    /// error.
    /// </summary>
    private DataTemplate CreateBatchItemTemplate() => new DataTemplate(() =>
    {
        // Column indexes passed to Add below rely on this order: icon, batch number, expiry date,
        // quantity.
        var batchGrid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(new GridLength(25)),
                new ColumnDefinition(new GridLength(120)),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(new GridLength(50))
            },
            Margin = new Thickness(0, 5, 10, 0),
            ColumnSpacing = 10
        };

        // Fixed width of 22 keeps the icon inside the 25-wide first column.
        var barcodeImage = new Image
        {
            Source = ImageSource.FromFile("ico_200_barcode"),
            WidthRequest = 22,
            VerticalOptions = LayoutOptions.Start
        };
        // Column 0 is the icon column.
        batchGrid.Add(barcodeImage, 0);

        var batchNumberLabel = new Label();
        batchNumberLabel.SetBinding(Label.TextProperty, "BatchNumber");
        batchNumberLabel.Style = FindStyle("BodySLabelStyle");
        // The 120-wide column gives batch numbers a fixed width, so dates line up across rows.
        batchGrid.Add(batchNumberLabel, 1);

        var expirationDateLabel = new Label();
        expirationDateLabel.SetBinding(Label.TextProperty, "ExpirationDateFormated");
        expirationDateLabel.Style = FindStyle("BodySLabelStyle");
        // The expiry date takes the Star column, which absorbs whatever width is left.
        batchGrid.Add(expirationDateLabel, 2);

        var quantityLabel = new Label();
        quantityLabel.SetBinding(Label.TextProperty, "Quantity");
        quantityLabel.Style = FindStyle("BodySLabelStyle");
        // Right-aligns the quantity inside its fixed 50-wide column.
        quantityLabel.HorizontalOptions = LayoutOptions.EndAndExpand;
        batchGrid.Add(quantityLabel, 3);

        // Each call returns a new grid, so rows never share views.
        return batchGrid;
    });

    private Style FindStyle(string key)
    {
        // A page-level style wins over an application style with the same key. This returns null
        // when the key is missing or is not a Style.
        if (Resources.TryGetValue(key, out var value) || (Application.Current?.Resources.TryGetValue(key, out value) ?? false))
            return value as Style;
        // A key found in neither dictionary lands here.
        return null;
    }
}
