/*
 * Builds the item page's whole visual tree in code instead of XAML: info and scan toolbar items, a
 * details grid, a quantity editor, batch and serial lists, and remove and action buttons, all
 * bound to the page model by property path. The quantity section and the batch and serial headers
 * share row 1 of the outer grid. Bindings to ItemClassic, ItemBatch and ItemSerial decide which of
 * them shows. fldQty is kept as a field so the code-behind can focus it and step its value.
 */
using banditoth.MAUI.Multilanguage;
using Logistics.Controls;
using UraniumUI.Material.Controls;

namespace Logistics.Pages.StockTransfer;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class StockTransferItemPage : BaseContentPage<StockTransferItemPageModel>
{
    private TextField fldQty;

    private void InitializeComponent()
    {
        var infoItem = new ToolbarItem { Order = ToolbarItemOrder.Primary, Priority = 0 };
        infoItem.SetAppTheme<ImageSource>(MenuItem.IconImageSourceProperty, "ico_121_info_white", "ico_121_info_white");
        infoItem.SetBinding(MenuItem.CommandProperty, "InfoCommand");
        ToolbarItems.Add(infoItem);

        var scanItem = new ToolbarItem { Order = ToolbarItemOrder.Primary, Priority = 0 };
        scanItem.SetAppTheme<ImageSource>(MenuItem.IconImageSourceProperty, "ico_200_barcode_white", "ico_200_barcode_white");
        scanItem.SetBinding(MenuItem.CommandProperty, "ScanCommand");
        ToolbarItems.Add(scanItem);

        var backButton = new BackButtonBehavior();
        backButton.SetBinding(BackButtonBehavior.CommandProperty, "BackCommand");
        Shell.SetBackButtonBehavior(this, backButton);

        // Item details
        var title = new Label
        {
            Padding = new Thickness(0, 0, 0, 10),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Style = (Style)Resource("BodyXLLabelStyle")
        };
        title.SetBinding(Label.TextProperty, Translation("ItemDetails"));

        var details = new Grid
        {
            ColumnDefinitions = { new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Star) },
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto)
            },
            ColumnSpacing = 20
        };
        Grid.SetRow(details, 1);
        AddDetail(details, 0, "Warehouse", "Item.FromWarehouse");
        AddDetail(details, 1, "NumberAbbr", "Item.ItemCode");
        AddDetail(details, 2, "Name", "Item.ItemName");
        var measureUnit = AddDetail(details, 3, "CountingUnit", "Item.MeasureUnit");
        measureUnit.SetBinding(Label.TextColorProperty, "Item.MeasureUnitColor");
        AddDetail(details, 4, "OnHandUpper", "Item.OnHand");

        var detailsPanel = new Grid { RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto) } };
        detailsPanel.Add(title);
        detailsPanel.Add(details);

        var detailsSection = new Grid();
        Grid.SetRow(detailsSection, 0);
        detailsSection.Add(detailsPanel);

        // Quantity input
        var quantitySection = new Grid
        {
            RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Star) },
            ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Star) },
            ColumnSpacing = 10
        };
        Grid.SetRow(quantitySection, 1);
        quantitySection.SetBinding(VisualElement.IsVisibleProperty, "ItemClassic");

        fldQty = new TextField
        {
            Style = (Style)Resource("TextFieldStyle"),
            MaxLength = 30,
            Keyboard = Keyboard.Numeric,
            HorizontalOptions = LayoutOptions.Fill
        };
        fldQty.SetBinding(TextField.TextProperty, "Quantity", BindingMode.TwoWay);
        Grid.SetColumnSpan(fldQty, 2);
        quantitySection.Add(fldQty, 0, 0);

        var quantityUnit = new Label
        {
            Padding = new Thickness(5, -3, 10, 0),
            Margin = new Thickness(10, -40, 0, 0),
            BackgroundColor = Colors.White,
            HeightRequest = 15,
            Style = (Style)Resource("BodySLabelStyle")
        };
        quantityUnit.SetBinding(Label.TextProperty, "Item.MeasureUnit", stringFormat: Translator.Current.GetTranslation("QuantityIn") + " {0}");
        quantitySection.Add(quantityUnit, 0, 0);

        quantitySection.Add(CreateStepButton("+", OnIncrement_Clicked), 0, 1);
        quantitySection.Add(CreateStepButton("-", OnDecrement_Clicked), 1, 1);

        var quantityExtras = new VerticalStackLayout();
        Grid.SetColumnSpan(quantityExtras, 2);
        quantitySection.Add(quantityExtras, 0, 2);

        // Batch and serial headers
        var batchHeader = new Grid();
        Grid.SetRow(batchHeader, 1);
        batchHeader.SetBinding(VisualElement.IsVisibleProperty, "ItemBatch");
        batchHeader.Add(CreateSelectionHeader("SelectedBatch"));

        var serialHeader = new Grid();
        Grid.SetRow(serialHeader, 1);
        serialHeader.SetBinding(VisualElement.IsVisibleProperty, "ItemSerial");
        serialHeader.Add(CreateSelectionHeader("SelectedSerial"));

        // Batch and serial lists
        var batchList = new CollectionView { SelectionMode = SelectionMode.Single, VerticalOptions = LayoutOptions.FillAndExpand };
        Grid.SetRow(batchList, 1);
        batchList.SetBinding(ItemsView.ItemsSourceProperty, "BatchLines");
        batchList.SelectionChanged += OnBatchSelectionChanged;
        batchList.ItemTemplate = CreateBatchTemplate();

        var batchSection = new Grid { Margin = new Thickness(0, -10, 0, 0) };
        Grid.SetRow(batchSection, 2);
        batchSection.SetBinding(VisualElement.IsVisibleProperty, "ItemBatch");
        batchSection.Add(batchList);

        var serialList = new CollectionView { SelectionMode = SelectionMode.Single, VerticalOptions = LayoutOptions.FillAndExpand };
        Grid.SetRow(serialList, 1);
        serialList.SetBinding(ItemsView.ItemsSourceProperty, "SerialLines");
        serialList.SelectionChanged += OnSerialSelectionChanged;
        serialList.ItemTemplate = CreateSerialNumberTemplate();

        var serialSection = new Grid { Margin = new Thickness(0, -10, 0, 0) };
        Grid.SetRow(serialSection, 2);
        serialSection.SetBinding(VisualElement.IsVisibleProperty, "ItemSerial");
        serialSection.Add(serialList);

        // Actions
        var removeButton = new Button
        {
            Margin = new Thickness(0),
            Style = (Style)Resource("ButtonSecondaryStyle"),
            TextColor = (Color)Resource("LornedexBlue"),
            BorderColor = (Color)Resource("LornedexBlue")
        };
        Grid.SetRow(removeButton, 3);
        removeButton.SetBinding(Button.CommandProperty, "DeleteCommand");
        removeButton.SetBinding(Button.TextProperty, Translation("RemoveItem"));
        removeButton.SetBinding(VisualElement.IsVisibleProperty, "ItemClassic");

        var actionButton = new Button
        {
            Margin = new Thickness(0, -10, 0, 20),
            BackgroundColor = (Color)Resource("LornedexBlue")
        };
        Grid.SetRow(actionButton, 4);
        actionButton.SetBinding(Button.CommandProperty, "ActionCommand");
        actionButton.SetBinding(Button.TextProperty, "ActionButtonDesc");

        var layout = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Star),
                new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto)
            },
            RowSpacing = 20
        };
        layout.Add(detailsSection);
        layout.Add(quantitySection);
        layout.Add(batchHeader);
        layout.Add(serialHeader);
        layout.Add(batchSection);
        layout.Add(serialSection);
        layout.Add(removeButton);
        layout.Add(actionButton);

        Body = new Frame
        {
            Margin = new Thickness(0, 0, 0, -22),
            Content = layout
        };
    }

    /// <summary>
    /// Returns the value label so the caller can add more bindings, as the counting-unit row does
    /// for text color.
    /// </summary>
    private Label AddDetail(Grid grid, int row, string captionKey, string valuePath)
    {
        var caption = new Label { Style = (Style)Resource("BodySLabelStyle") };
        caption.SetBinding(Label.TextProperty, Translation(captionKey));
        grid.Add(caption, 0, row);

        var value = new Label { Style = (Style)Resource("BodyMLabelStyle") };
        value.SetBinding(Label.TextProperty, valuePath);
        grid.Add(value, 1, row);

        return value;
    }

    private Button CreateStepButton(string text, EventHandler clicked)
    {
        var button = new Button
        {
            Text = text,
            Margin = new Thickness(0, 15, 0, 0),
            Style = (Style)Resource("ButtonSecondaryStyle"),
            TextColor = (Color)Resource("LornedexBlue"),
            BorderColor = (Color)Resource("LornedexBlue"),
            HorizontalOptions = LayoutOptions.Fill
        };
        button.Clicked += clicked;
        return button;
    }

    private Label CreateSelectionHeader(string key)
    {
        var header = new Label
        {
            Padding = new Thickness(0, 10, 0, 0),
            Style = (Style)Resource("BodyLLabelStyle")
        };
        header.SetBinding(Label.TextProperty, Translation(key));
        return header;
    }

    private static BindingBase Translation(string key) =>
        ((IMarkupExtension<BindingBase>)new TranslationExtension { Key = key }).ProvideValue(null);

    /// <summary>
    /// Checks the page's resources first, then the application's, and gives null when neither has
    /// the key.
    /// </summary>
    private object Resource(string key) =>
        Resources.TryGetValue(key, out var value) || Application.Current.Resources.TryGetValue(key, out value) ? value : null;
}
