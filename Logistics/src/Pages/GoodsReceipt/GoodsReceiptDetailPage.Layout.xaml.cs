/*
 * Builds the goods receipt line page in code: toolbar info and scan commands, then a scrolling
 * five-row grid with the item header and warehouse picker, the ordered, counted and booked totals,
 * a quantity entry with plus and minus buttons, batch or serial lists, and an action button. Rows
 * 2 and 3 each hold several children, and bindings to ItemClassic, ItemBatch and ItemSerial decide
 * which ones show. Quantity, warehouse and command values flow through bindings to the view model,
 * while the step buttons, picker and list taps go to handlers in the page's code.
 */
using banditoth.MAUI.Multilanguage;
using Logistics.Controls;
using Microsoft.Maui.Controls.Xaml;
using UraniumUI.Material.Controls;

namespace Logistics.Pages.GoodsReceipt;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class GoodsReceiptDetailPage : BaseContentPage<GoodsReceiptDetailPageModel>
{
    private GoodsReceiptDetailPage This;
    /// <summary>
    /// Kept as a field because the code-behind focuses it and rewrites its text for the step
    /// buttons and key handling.
    /// </summary>
    private TextField fldQty;

    private void InitializeComponent()
    {
        This = this;

        var infoItem = new ToolbarItem { Order = ToolbarItemOrder.Primary, Priority = 0 };
        infoItem.SetAppTheme<ImageSource>(MenuItem.IconImageSourceProperty, "ico_121_info_white", "ico_121_info_white");
        infoItem.SetBinding(MenuItem.CommandProperty, "InfoCommand");
        ToolbarItems.Add(infoItem);

        var scanItem = new ToolbarItem { Order = ToolbarItemOrder.Primary, Priority = 0 };
        scanItem.SetAppTheme<ImageSource>(MenuItem.IconImageSourceProperty, "ico_200_barcode_white", "ico_200_barcode_white");
        scanItem.SetBinding(MenuItem.CommandProperty, "ScanCommand");
        ToolbarItems.Add(scanItem);

        var mainGrid = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Star),
                new RowDefinition(GridLength.Auto)
            },
            RowSpacing = 15
        };

        // Item details
        var headerGrid = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)
            }
        };

        var titleLabel = new Label
        {
            Padding = new Thickness(0, 0, 0, 7),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Style = GetStyle("BodyXLLabelStyle")
        };
        titleLabel.SetBinding(Label.TextProperty, Translate("ItemDetails"));
        headerGrid.Add(titleLabel, 0, 0);

        var detailsGrid = new Grid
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

        detailsGrid.Add(CreateTranslatedLabel("NumberAbbr", "BodySLabelStyle"), 0, 0);
        detailsGrid.Add(CreateBoundLabel("OrderItem.ItemCode", "BodyMLabelStyle"), 1, 0);
        detailsGrid.Add(CreateTranslatedLabel("Name", "BodySLabelStyle"), 0, 1);
        detailsGrid.Add(CreateBoundLabel("OrderItem.ItemName", "BodyMLabelStyle"), 1, 1);
        detailsGrid.Add(CreateTranslatedLabel("Unit", "BodySLabelStyle"), 0, 2);

        var unitLayout = new HorizontalStackLayout();
        var unitTap = new TapGestureRecognizer();
        unitTap.SetBinding(TapGestureRecognizer.CommandProperty, "MeasureUnitChangePressedCommand");
        unitLayout.GestureRecognizers.Add(unitTap);

        var unitLabel = CreateBoundLabel("OrderItem.MeasureUnitCode", "BodyMLabelStyle");
        unitLabel.SetBinding(Label.TextColorProperty, "OrderItem.MeasureUnitColor");
        unitLayout.Add(unitLabel);

        var unitEditImage = new Image
        {
            VerticalOptions = LayoutOptions.Start,
            HeightRequest = 20,
            WidthRequest = 20,
            Margin = new Thickness(5, 0, 0, 0),
            Source = ImageSource.FromFile("ico_124_edit")
        };
        unitEditImage.SetBinding(VisualElement.IsVisibleProperty, "UnitOfMeasureSelectionEnabled");
        unitLayout.Add(unitEditImage);
        detailsGrid.Add(unitLayout, 1, 2);

        detailsGrid.Add(CreateTranslatedLabel("BinLocation", "BodySLabelStyle"), 0, 3);
        detailsGrid.Add(CreateBoundLabel("OrderItem.BinCode", "BodyMLabelStyle"), 1, 3);

        var warehousePicker = new PickerField
        {
            Margin = new Thickness(0, 10, 0, 0),
            Style = GetStyle("PickerFieldStyle")
        };
        warehousePicker.SetBinding(InputField.TitleProperty, Translate("Warehouse"));
        warehousePicker.SetBinding(PickerField.ItemsSourceProperty, "Warehouses");
        warehousePicker.SetBinding(PickerField.SelectedItemProperty, "SelectedSourceWarehouse");
        warehousePicker.SelectedValueChanged += OnPickerChanged;
        warehousePicker.SetValue(PickerField.AllowClearProperty, false);
        detailsGrid.Add(warehousePicker, 0, 4);
        Grid.SetColumnSpan(warehousePicker, 2);

        headerGrid.Add(detailsGrid, 0, 1);

        var headerContainer = new Grid();
        headerContainer.Add(headerGrid);
        mainGrid.Add(headerContainer, 0, 0);

        // Quantity overview
        var quantityGrid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star)
            },
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)
            },
            RowSpacing = 0
        };

        quantityGrid.Add(CreateQuantityHeader("ico_201_phone", "Ordered"), 0, 0);
        quantityGrid.Add(CreateQuantityHeader("ico_212_cargotruck", "Counted"), 1, 0);
        quantityGrid.Add(CreateQuantityHeader("ico_204_availablebox", "Booked"), 2, 0);

        var orderedLabel = CreateQuantityLabel("OrderItem.OrderedQty");
        orderedLabel.SetBinding(VisualElement.IsVisibleProperty, "ShowQuantity");
        quantityGrid.Add(orderedLabel, 0, 1);
        quantityGrid.Add(CreateQuantityLabel("OrderItem.CountedQty"), 1, 1);
        quantityGrid.Add(CreateQuantityLabel("OrderItem.DeliveredQty"), 2, 1);

        mainGrid.Add(quantityGrid, 0, 1);

        // Quantity entry
        var entryGrid = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Star)
            },
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star)
            },
            ColumnSpacing = 10
        };
        entryGrid.SetBinding(VisualElement.IsVisibleProperty, "ItemClassic");

        fldQty = new TextField
        {
            Style = GetStyle("TextFieldStyle"),
            HorizontalOptions = LayoutOptions.Fill
        };
        fldQty.SetValue(TextField.IsReadOnlyProperty, false);
        fldQty.SetBinding(TextField.TextProperty, new Binding("Quantity", BindingMode.TwoWay));
        fldQty.SetValue(TextField.MaxLengthProperty, 30);
        fldQty.SetValue(TextField.KeyboardProperty, Keyboard.Numeric);
        fldQty.SetBinding(InputField.TitleProperty, Translate("Quantity"));
        entryGrid.Add(fldQty, 0, 0);
        Grid.SetColumnSpan(fldQty, 2);

        var countedHintLabel = new Label
        {
            Padding = new Thickness(5, 0, 10, 0),
            Margin = new Thickness(10, -40, 20, 0),
            BackgroundColor = Colors.White,
            HeightRequest = 15,
            Style = GetStyle("BodyXSLabelStyle")
        };
        countedHintLabel.SetBinding(Label.TextProperty, "OrderItem.CountedQuantityFormated");
        entryGrid.Add(countedHintLabel, 0, 0);
        Grid.SetColumnSpan(countedHintLabel, 2);

        var incrementButton = CreateStepButton("+");
        incrementButton.Clicked += OnIncrement_Clicked;
        entryGrid.Add(incrementButton, 0, 1);

        var decrementButton = CreateStepButton("-");
        decrementButton.Clicked += OnDecrement_Clicked;
        entryGrid.Add(decrementButton, 1, 1);

        var entryFooter = new VerticalStackLayout();
        entryGrid.Add(entryFooter, 0, 2);
        Grid.SetColumnSpan(entryFooter, 2);

        mainGrid.Add(entryGrid, 0, 2);

        // Batch and serial headers
        var batchHeaderGrid = new Grid();
        batchHeaderGrid.SetBinding(VisualElement.IsVisibleProperty, "ItemBatch");
        var batchHeaderLabel = new Label { Padding = new Thickness(0), Style = GetStyle("BodyLLabelStyle") };
        batchHeaderLabel.SetBinding(Label.TextProperty, Translate("SelectedBatch"));
        batchHeaderGrid.Add(batchHeaderLabel, 0, 0);
        mainGrid.Add(batchHeaderGrid, 0, 2);

        var serialHeaderGrid = new Grid();
        serialHeaderGrid.SetBinding(VisualElement.IsVisibleProperty, "ItemSerial");
        var serialHeaderLabel = new Label { Padding = new Thickness(0), Style = GetStyle("BodyLLabelStyle") };
        serialHeaderLabel.SetBinding(Label.TextProperty, Translate("SelectedSerial"));
        serialHeaderGrid.Add(serialHeaderLabel, 0, 0);
        mainGrid.Add(serialHeaderGrid, 0, 2);

        // Batch and serial lists
        var batchGrid = new Grid { Margin = new Thickness(0, -10, 0, 0) };
        batchGrid.SetBinding(VisualElement.IsVisibleProperty, "ItemBatch");
        var batchList = new CollectionView
        {
            SelectionMode = SelectionMode.Single,
            VerticalOptions = LayoutOptions.FillAndExpand,
            ItemTemplate = new DataTemplate(new BatchNumberRowTemplate().LoadDataTemplate)
        };
        batchList.SetBinding(ItemsView.ItemsSourceProperty, "GoodsReceiptBatchLines");
        batchList.SelectionChanged += OnBatchSelectionChanged;
        batchGrid.Add(batchList, 0, 1);
        mainGrid.Add(batchGrid, 0, 3);

        var serialGrid = new Grid { Margin = new Thickness(0, -10, 0, 0) };
        serialGrid.SetBinding(VisualElement.IsVisibleProperty, "ItemSerial");
        var serialList = new CollectionView
        {
            SelectionMode = SelectionMode.Single,
            VerticalOptions = LayoutOptions.FillAndExpand,
            ItemTemplate = new DataTemplate(new SerialNumberTemplate().LoadDataTemplate)
        };
        serialList.SetBinding(ItemsView.ItemsSourceProperty, "GoodsReceiptSerialLines");
        serialList.SelectionChanged += OnSerialSelectionChanged;
        serialGrid.Add(serialList, 0, 1);
        mainGrid.Add(serialGrid, 0, 3);

        // Action
        var actionButton = new Button { Margin = new Thickness(0, 10, 0, 10) };
        actionButton.SetBinding(Button.CommandProperty, "ActionCommand");
        actionButton.SetBinding(Button.TextProperty, "ActionButtonDesc");
        actionButton.SetValue(VisualElement.BackgroundColorProperty, GetResource("LornedexBlue"));
        mainGrid.Add(actionButton, 0, 4);

        Body = new Frame
        {
            Margin = new Thickness(0, 0, 0, -22),
            Content = new ScrollView { Content = mainGrid }
        };
    }

    private static BindingBase Translate(string key) =>
        ((IMarkupExtension<BindingBase>)new TranslationExtension { Key = key }).ProvideValue(null);

    /// <summary>
    /// Yields null for a missing key, so GetStyle then returns null and the control keeps its
    /// default style.
    /// </summary>
    private static object GetResource(string key) =>
        Application.Current.Resources.TryGetValue(key, out var value) ? value : null;

    private static Style GetStyle(string key) => GetResource(key) as Style;

    private static Label CreateTranslatedLabel(string key, string style)
    {
        var label = new Label { Style = GetStyle(style) };
        label.SetBinding(Label.TextProperty, Translate(key));
        return label;
    }

    private static Label CreateBoundLabel(string path, string style)
    {
        var label = new Label { Style = GetStyle(style) };
        label.SetBinding(Label.TextProperty, path);
        return label;
    }

    private static HorizontalStackLayout CreateQuantityHeader(string icon, string key)
    {
        var layout = new HorizontalStackLayout
        {
            Spacing = 5,
            HorizontalOptions = LayoutOptions.CenterAndExpand
        };
        layout.Add(new Image { Source = ImageSource.FromFile(icon), WidthRequest = 15 });
        layout.Add(CreateTranslatedLabel(key, "BodySLabelStyle"));
        return layout;
    }

    private static Label CreateQuantityLabel(string path)
    {
        var label = new Label
        {
            Style = GetStyle("BodyXLLabelStyle"),
            HorizontalOptions = LayoutOptions.CenterAndExpand
        };
        // Shows at most two decimals, e.g. 3.456 as 3.46 and 7.0 as 7.
        label.SetBinding(Label.TextProperty, new Binding(path, stringFormat: "{0:0.##}"));
        return label;
    }

    private static Button CreateStepButton(string text)
    {
        var button = new Button
        {
            Margin = new Thickness(0, 15, 0, 0),
            Text = text,
            Style = GetStyle("ButtonSecondaryStyle"),
            HorizontalOptions = LayoutOptions.Fill
        };
        button.SetValue(Button.TextColorProperty, GetResource("LornedexBlue"));
        button.SetValue(Button.BorderColorProperty, GetResource("LornedexBlue"));
        return button;
    }
}
