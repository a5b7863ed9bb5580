/*
 * Builds the transfer-request item page in code with the same structure as the stock transfer item
 * page: details, a quantity editor with step buttons, batch and serial lists, and remove and
 * action buttons bound to the model. Controls that share a row of the root grid are switched by
 * the ItemClassic, ItemBatch and ItemSerial bindings.
 */
using banditoth.MAUI.Multilanguage;
using Logistics.Controls;
using Microsoft.Maui.Controls.Xaml;

using UraniumUI.Material.Controls;


namespace Logistics.Pages.StockTransferRequest;


public partial class StockTransferRequestItemPage : BaseContentPage<StockTransferRequestItemPageModel>
{
    StockTransferRequestItemPage This;
    TextField fldQty;

    void InitializeComponent()
    {
        This = this;

        var infoItem = new ToolbarItem { Order = ToolbarItemOrder.Primary, Priority = 0 };
        infoItem.SetAppTheme<ImageSource>(MenuItem.IconImageSourceProperty, "ico_121_info_white", "ico_121_info_white");
        infoItem.SetBinding(MenuItem.CommandProperty, new Binding("InfoCommand"));
        ToolbarItems.Add(infoItem);

        var scanItem = new ToolbarItem { Order = ToolbarItemOrder.Primary, Priority = 0 };
        scanItem.SetAppTheme<ImageSource>(MenuItem.IconImageSourceProperty, "ico_200_barcode_white", "ico_200_barcode_white");
        scanItem.SetBinding(MenuItem.CommandProperty, new Binding("ScanCommand"));
        ToolbarItems.Add(scanItem);

        var backButton = new BackButtonBehavior();
        backButton.SetBinding(BackButtonBehavior.CommandProperty, new Binding("BackCommand"));
        Shell.SetBackButtonBehavior(this, backButton);

        var frame = new Frame { Margin = new Thickness(0, 0, 0, -22) };

        var rootGrid = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Star),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
            },
            RowSpacing = 20,
        };

        // Item details
        var headerGrid = new Grid();
        var detailsGrid = new Grid
        {
            RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto) },
        };

        var detailsLabel = new Label
        {
            Padding = new Thickness(0, 0, 0, 10),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Style = (Style)Resource("BodyXLLabelStyle"),
        };
        detailsLabel.SetBinding(Label.TextProperty, Translation("ItemDetails"));
        detailsGrid.Add(detailsLabel, 0, 0);

        var infoGrid = new Grid
        {
            ColumnDefinitions = { new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Star) },
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
            },
            ColumnSpacing = 20,
        };
        AddLabel(infoGrid, 0, 0, Translation("Warehouse"), "BodySLabelStyle");
        AddLabel(infoGrid, 1, 0, new Binding("Item.FromWarehouse"), "BodyMLabelStyle");
        AddLabel(infoGrid, 0, 1, Translation("NumberAbbr"), "BodySLabelStyle");
        AddLabel(infoGrid, 1, 1, new Binding("Item.ItemCode"), "BodyMLabelStyle");
        AddLabel(infoGrid, 0, 2, Translation("Name"), "BodySLabelStyle");
        AddLabel(infoGrid, 1, 2, new Binding("Item.ItemName"), "BodyMLabelStyle");
        AddLabel(infoGrid, 0, 3, Translation("CountingUnit"), "BodySLabelStyle");
        var unitLabel = AddLabel(infoGrid, 1, 3, new Binding("Item.MeasureUnit"), "BodyMLabelStyle");
        unitLabel.SetBinding(Label.TextColorProperty, new Binding("Item.MeasureUnitColor"));
        AddLabel(infoGrid, 0, 4, Translation("OnHandUpper"), "BodySLabelStyle");
        AddLabel(infoGrid, 1, 4, new Binding("Item.OnHand"), "BodyMLabelStyle");
        detailsGrid.Add(infoGrid, 0, 1);

        headerGrid.Add(detailsGrid);
        rootGrid.Add(headerGrid, 0, 0);

        // Quantity entry
        var quantityGrid = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Star),
            },
            ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Star) },
            ColumnSpacing = 10,
        };
        quantityGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("ItemClassic"));

        fldQty = new TextField
        {
            Style = (Style)Resource("TextFieldStyle"),
            HorizontalOptions = LayoutOptions.Fill,
        };
        fldQty.SetBinding(TextField.TextProperty, new Binding("Quantity", BindingMode.TwoWay));
        fldQty.SetValue(TextField.MaxLengthProperty, 30);
        fldQty.SetValue(TextField.KeyboardProperty, Keyboard.Numeric);
        Grid.SetColumnSpan(fldQty, 2);
        quantityGrid.Add(fldQty, 0, 0);

        var quantityCaption = new Label
        {
            Padding = new Thickness(5, -3, 10, 0),
            Margin = new Thickness(10, -40, 0, 0),
            BackgroundColor = Colors.White,
            HeightRequest = 15,
            Style = (Style)Resource("BodySLabelStyle"),
        };
        quantityCaption.SetBinding(Label.TextProperty, new Binding("Item.MeasureUnit", stringFormat: Translator.Current.GetTranslation("QuantityIn") + " {0}"));
        quantityGrid.Add(quantityCaption, 0, 0);

        AddQuantityButton(quantityGrid, 0, "+", OnIncrement_Clicked);
        AddQuantityButton(quantityGrid, 1, "-", OnDecrement_Clicked);

        var quantityFooter = new VerticalStackLayout();
        Grid.SetColumnSpan(quantityFooter, 2);
        quantityGrid.Add(quantityFooter, 0, 2);

        rootGrid.Add(quantityGrid, 0, 1);

        // Batch and serial headers
        var batchHeader = new Grid();
        batchHeader.SetBinding(VisualElement.IsVisibleProperty, new Binding("ItemBatch"));
        var batchLabel = new Label { Padding = new Thickness(0, 10, 0, 0), Style = (Style)Resource("BodyLLabelStyle") };
        batchLabel.SetBinding(Label.TextProperty, Translation("SelectedBatch"));
        batchHeader.Add(batchLabel, 0, 0);
        rootGrid.Add(batchHeader, 0, 1);

        var serialHeader = new Grid();
        serialHeader.SetBinding(VisualElement.IsVisibleProperty, new Binding("ItemSerial"));
        var serialLabel = new Label { Padding = new Thickness(0, 10, 0, 0), Style = (Style)Resource("BodyLLabelStyle") };
        serialLabel.SetBinding(Label.TextProperty, Translation("SelectedSerial"));
        serialHeader.Add(serialLabel, 0, 0);
        rootGrid.Add(serialHeader, 0, 1);

        // Batch lines
        var batchGrid = new Grid { Margin = new Thickness(0, -10, 0, 0) };
        batchGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("ItemBatch"));
        var batchList = new CollectionView
        {
            SelectionMode = SelectionMode.Single,
            VerticalOptions = LayoutOptions.FillAndExpand,
        };
        batchList.SetBinding(ItemsView.ItemsSourceProperty, new Binding("BatchLines"));
        batchList.SelectionChanged += OnBatchSelectionChanged;
        var batchTemplate = new DataTemplate();
        batchTemplate.LoadTemplate = () => LoadDataTemplate();
        batchList.ItemTemplate = batchTemplate;
        batchGrid.Add(batchList, 0, 1);
        rootGrid.Add(batchGrid, 0, 2);

        // Serial lines
        var serialGrid = new Grid { Margin = new Thickness(0, -10, 0, 0) };
        serialGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("ItemSerial"));
        var serialList = new CollectionView
        {
            SelectionMode = SelectionMode.Single,
            VerticalOptions = LayoutOptions.FillAndExpand,
        };
        serialList.SetBinding(ItemsView.ItemsSourceProperty, new Binding("SerialLines"));
        serialList.SelectionChanged += OnSerialSelectionChanged;
        var serialTemplate = CreateSerialNumberItemTemplate();
        serialList.ItemTemplate = serialTemplate;
        serialGrid.Add(serialList);
        rootGrid.Add(serialGrid, 0, 2);

        // Actions
        var removeButton = new Button
        {
            Margin = new Thickness(0),
            Style = (Style)Resource("ButtonSecondaryStyle"),
        };
        removeButton.SetBinding(Button.CommandProperty, new Binding("DeleteCommand"));
        removeButton.SetBinding(Button.TextProperty, Translation("RemoveItem"));
        removeButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("ItemClassic"));
        removeButton.SetValue(Button.TextColorProperty, Resource("LornedexBlue"));
        removeButton.SetValue(Button.BorderColorProperty, Resource("LornedexBlue"));
        rootGrid.Add(removeButton, 0, 3);

        var actionButton = new Button { Margin = new Thickness(0, -10, 0, 20) };
        actionButton.SetBinding(Button.CommandProperty, new Binding("ActionCommand"));
        actionButton.SetBinding(Button.TextProperty, new Binding("ActionButtonDesc"));
        actionButton.SetValue(VisualElement.BackgroundColorProperty, Resource("LornedexBlue"));
        rootGrid.Add(actionButton, 0, 4);

        frame.Content = rootGrid;
        Body = frame;
    }

    void AddQuantityButton(Grid grid, int column, string text, EventHandler clicked)
    {
        var button = new Button
        {
            Margin = new Thickness(0, 15, 0, 0),
            Text = text,
            Style = (Style)Resource("ButtonSecondaryStyle"),
            HorizontalOptions = LayoutOptions.Fill,
        };
        button.Clicked += clicked;
        button.SetValue(Button.TextColorProperty, Resource("LornedexBlue"));
        button.SetValue(Button.BorderColorProperty, Resource("LornedexBlue"));
        grid.Add(button, column, 1);
    }

    static Label AddLabel(Grid grid, int column, int row, BindingBase text, string styleKey)
    {
        var label = new Label { Style = (Style)Resource(styleKey) };
        label.SetBinding(Label.TextProperty, text);
        grid.Add(label, column, row);
        return label;
    }

    static BindingBase Translation(string key) =>
        ((IMarkupExtension<BindingBase>)new TranslationExtension { Key = key }).ProvideValue(null);

    /// <summary>
    /// Reads only the application's resources, and the indexer throws when the key is absent.
    /// </summary>
    static object Resource(string key) => Application.Current.Resources[key];
}
