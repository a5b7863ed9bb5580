/*
 * Builds the counting item page's view tree in code and sets it as Body, binding every value and
 * command by path name against the page's binding context. The layout stacks an item details
 * header, a quantity entry with plus and minus buttons, batch and serial lists, the add buttons
 * and a save button inside a scrolling frame. The quantity, batch and serial sections share grid
 * rows, and their ItemClassic, ItemBatch and ItemSerial visibility bindings decide which one
 * appears. The method also assigns fldQty, which Increment and Decrement later read and write, and
 * wires the button and selection handlers.
 */
using banditoth.MAUI.Multilanguage;
using Logistics.Controls;
using Microsoft.Maui.Controls.Xaml;
using UraniumUI.Material.Controls;

namespace Logistics.Pages.Counting;

public partial class CountingItemPage : BaseContentPage<CountingItemPageModel>
{
    /// <summary>
    /// Set to the page itself when InitializeLayout runs; before that it holds null despite the
    /// null! initializer.
    /// </summary>
    private CountingItemPage This = null!;
    /// <summary>
    /// Assigned only in InitializeLayout, so Increment and Decrement need that method to have run
    /// first; the constructor calls it straight after InitializeComponent.
    /// </summary>
    private TextField fldQty = null!;

    private void InitializeLayout()
    {
        This = this;

        // Both toolbar commands bind by name, so InfoCommand and ScanCommand come from whatever
        // the page's binding context exposes.
        var infoItem = new ToolbarItem { Order = ToolbarItemOrder.Primary, Priority = 0 };
        // The same white icon is given for light and dark theme, so the icon does not change with
        // the theme.
        infoItem.SetAppTheme<ImageSource>(MenuItem.IconImageSourceProperty, "ico_121_info_white", "ico_121_info_white");
        infoItem.SetBinding(MenuItem.CommandProperty, "InfoCommand");
        ToolbarItems.Add(infoItem);

        var scanItem = new ToolbarItem { Order = ToolbarItemOrder.Primary, Priority = 0 };
        scanItem.SetAppTheme<ImageSource>(MenuItem.IconImageSourceProperty, "ico_200_barcode_white", "ico_200_barcode_white");
        scanItem.SetBinding(MenuItem.CommandProperty, "ScanCommand");
        ToolbarItems.Add(scanItem);

        // The caption helper binds translated text, so a caption's text comes from the translation
        // key rather than a fixed string.
        static Label CaptionLabel(string key)
        {
            var label = new Label();
            label.SetBinding(Label.TextProperty, Translate(key));
            label.SetDynamicResource(VisualElement.StyleProperty, "BodySLabelStyle");
            return label;
        }

        // Binds the Text to a property path on the binding context, e.g. "CountingLine.ItemCode".
        static Label ValueLabel(string path)
        {
            var label = new Label();
            label.SetBinding(Label.TextProperty, path);
            label.SetDynamicResource(VisualElement.StyleProperty, "BodyMLabelStyle");
            return label;
        }

        // The style and both colours are dynamic resources, so the buttons pick up new values if
        // those resources change while the page is open.
        static Button SecondaryButton()
        {
            var button = new Button();
            button.SetDynamicResource(VisualElement.StyleProperty, "ButtonSecondaryStyle");
            button.SetDynamicResource(Button.TextColorProperty, "LornedexBlue");
            button.SetDynamicResource(Button.BorderColorProperty, "LornedexBlue");
            return button;
        }

        // Item details
        var titleLabel = new Label
        {
            Padding = new Thickness(0, 0, 0, 10),
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        titleLabel.SetBinding(Label.TextProperty, Translate("ItemDetails"));
        titleLabel.SetDynamicResource(VisualElement.StyleProperty, "BodyXLLabelStyle");

        // Column 0 is sized to the widest caption and column 1 takes the rest of the width; row n
        // pairs the nth caption with its value.
        var detailsGrid = new Grid
        {
            ColumnDefinitions = { new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Star) },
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
        detailsGrid.Add(CaptionLabel("Warehouse"), 0, 0);
        detailsGrid.Add(ValueLabel("CountingLine.BinCode"), 1, 0);
        detailsGrid.Add(CaptionLabel("NumberAbbr"), 0, 1);
        detailsGrid.Add(ValueLabel("CountingLine.ItemCode"), 1, 1);
        detailsGrid.Add(CaptionLabel("Name"), 0, 2);
        detailsGrid.Add(ValueLabel("CountingLine.ItemDesc"), 1, 2);
        detailsGrid.Add(CaptionLabel("Group"), 0, 3);
        detailsGrid.Add(ValueLabel("CountingLine.ItmsGrpFormatted"), 1, 3);
        detailsGrid.Add(CaptionLabel("CountingUnit"), 0, 4);
        // Text and text colour bind separately, so the unit text can be tinted by the line's
        // MeasureUnitColor.
        var unitLabel = ValueLabel("CountingLine.Unit");
        unitLabel.SetBinding(Label.TextColorProperty, "CountingLine.MeasureUnitColor");
        detailsGrid.Add(unitLabel, 1, 4);

        var headerContent = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)
            }
        };
        headerContent.Add(titleLabel, 0, 0);
        headerContent.Add(detailsGrid, 0, 1);

        // The extra Grid wrapper lets the header sit as a single child in row 0 of mainGrid.
        var header = new Grid();
        header.Add(headerContent);

        // Quantity entry
        var quantityGrid = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Star)
            },
            ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Star) },
            ColumnSpacing = 10
        };
        // Shown only when ItemClassic is true. Row 0 holds the field across both columns, row 1
        // holds the plus and minus buttons side by side in two equal columns, and the star row 2
        // holds the footer.
        quantityGrid.SetBinding(VisualElement.IsVisibleProperty, "ItemClassic");

        // The numeric keyboard only guides input; Increment and Decrement treat text that does not
        // parse as a double as 0.
        fldQty = new TextField
        {
            MaxLength = 30,
            Keyboard = Keyboard.Numeric,
            HorizontalOptions = LayoutOptions.Fill
        };
        fldQty.SetBinding(InputField.TitleProperty, "OrderItem.CountedQuantityFormated");
        // TwoWay, so the text that Increment and Decrement write into the field also flows back to
        // the view model's Quantity.
        fldQty.SetBinding(TextField.TextProperty, "Quantity", BindingMode.TwoWay);
        fldQty.SetDynamicResource(VisualElement.StyleProperty, "TextFieldStyle");
        // The span is set before Add so the field covers both star columns from the start.
        Grid.SetColumnSpan(fldQty, 2);
        quantityGrid.Add(fldQty, 0, 0);

        var incrementButton = SecondaryButton();
        incrementButton.Text = "+";
        incrementButton.Margin = new Thickness(0, 15, 0, 0);
        incrementButton.HorizontalOptions = LayoutOptions.Fill;
        // The Clicked handlers call the same Increment and Decrement helpers that the Increment
        // and Decrement keys use.
        incrementButton.Clicked += OnIncrement_Clicked;
        quantityGrid.Add(incrementButton, 0, 1);

        var decrementButton = SecondaryButton();
        decrementButton.Text = "-";
        decrementButton.Margin = new Thickness(0, 15, 0, 0);
        decrementButton.HorizontalOptions = LayoutOptions.Fill;
        decrementButton.Clicked += OnDecrement_Clicked;
        quantityGrid.Add(decrementButton, 1, 1);

        var quantityFooter = new VerticalStackLayout();
        Grid.SetColumnSpan(quantityFooter, 2);
        quantityGrid.Add(quantityFooter, 0, 2);

        // Batch and serial headers
        var batchHeader = new Grid();
        // The batch and serial headers are both placed in row 1 of mainGrid, where the quantity
        // grid also sits; the ItemBatch and ItemSerial bindings decide which one is shown.
        batchHeader.SetBinding(VisualElement.IsVisibleProperty, "ItemBatch");
        var selectedBatchLabel = new Label { Padding = new Thickness(0, 10, 0, 0) };
        selectedBatchLabel.SetBinding(Label.TextProperty, Translate("SelectedBatch"));
        selectedBatchLabel.SetDynamicResource(VisualElement.StyleProperty, "BodyLLabelStyle");
        batchHeader.Add(selectedBatchLabel, 0, 0);

        var serialHeader = new Grid();
        serialHeader.SetBinding(VisualElement.IsVisibleProperty, "ItemSerial");
        var selectedSerialLabel = new Label { Padding = new Thickness(0, 10, 0, 0) };
        selectedSerialLabel.SetBinding(Label.TextProperty, Translate("SelectedSerial"));
        selectedSerialLabel.SetDynamicResource(VisualElement.StyleProperty, "BodyLLabelStyle");
        serialHeader.Add(selectedSerialLabel, 0, 0);

        // Batch and serial lists
        var batchList = new CollectionView
        {
            SelectionMode = SelectionMode.Single,
            VerticalOptions = LayoutOptions.FillAndExpand,
            ItemTemplate = (DataTemplate)Resources["LoadDataTemplate"]
        };
        // The template is read with the Resources indexer, so the page's Resources must already
        // hold LoadDataTemplate when InitializeLayout runs, after InitializeComponent.
        batchList.SetBinding(ItemsView.ItemsSourceProperty, "CountingBatchLines");
        // Single selection plus the handler turns a tap into a BatchButtonPressed call; the
        // handler then clears the selection.
        batchList.SelectionChanged += OnBatchSelectionChanged;

        // The top margin of -10 takes back half of mainGrid's RowSpacing of 20, so the list sits
        // closer to its header.
        var batchPanel = new Grid { Margin = new Thickness(0, -10, 0, 0) };
        batchPanel.SetBinding(VisualElement.IsVisibleProperty, "ItemBatch");
        batchPanel.Add(batchList, 0, 1);

        var serialList = new CollectionView
        {
            SelectionMode = SelectionMode.Single,
            VerticalOptions = LayoutOptions.FillAndExpand,
            ItemTemplate = new DataTemplate(BuildCountTemplate)
        };
        serialList.SetBinding(ItemsView.ItemsSourceProperty, "CountingSerialLines");
        // The handler turns a tapped serial row into a SerialButtonPressed call with that row's
        // SerialNumber.
        serialList.SelectionChanged += OnSerialSelectionChanged;

        var serialPanel = new Grid { Margin = new Thickness(0, -10, 0, 0) };
        serialPanel.SetBinding(VisualElement.IsVisibleProperty, "ItemSerial");
        serialPanel.Add(serialList, 0, 1);

        // Actions
        var addBatchButton = SecondaryButton();
        addBatchButton.Margin = new Thickness(0);
        // Both add buttons bind the same AddCommand; only their text and their ItemBatch or
        // ItemSerial visibility differ.
        addBatchButton.SetBinding(Button.CommandProperty, "AddCommand");
        addBatchButton.SetBinding(Button.TextProperty, Translate("AddMissingBatch"));
        addBatchButton.SetBinding(VisualElement.IsVisibleProperty, "ItemBatch");

        var addSerialButton = SecondaryButton();
        addSerialButton.Margin = new Thickness(0);
        addSerialButton.SetBinding(Button.CommandProperty, "AddCommand");
        addSerialButton.SetBinding(Button.TextProperty, Translate("AddMissingSerial"));
        addSerialButton.SetBinding(VisualElement.IsVisibleProperty, "ItemSerial");

        var saveButton = new Button { Margin = new Thickness(0, -10, 0, 20) };
        // The save button runs ActionCommand, while the Enter key calls ViewModel.Action directly
        // in OnKeyHandled.
        saveButton.SetBinding(Button.CommandProperty, "ActionCommand");
        saveButton.SetBinding(Button.TextProperty, Translate("Save"));
        // The save button keeps the default button style and only takes its background from a
        // dynamic resource, unlike the secondary buttons.
        saveButton.SetDynamicResource(VisualElement.BackgroundColorProperty, "LornedexBlue");

        // Rows are: 0 header, 1 quantity or selected-item header, 2 the star-sized list panel, 3
        // the add button, 4 save; 20 units separate each row.
        var mainGrid = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Star),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)
            },
            RowSpacing = 20
        };
        mainGrid.Add(header, 0, 0);
        mainGrid.Add(quantityGrid, 0, 1);
        // Three views share row 1 and two share each of rows 2 and 3; their visibility bindings,
        // not their positions, decide what shows there.
        mainGrid.Add(batchHeader, 0, 1);
        mainGrid.Add(serialHeader, 0, 1);
        mainGrid.Add(batchPanel, 0, 2);
        mainGrid.Add(serialPanel, 0, 2);
        mainGrid.Add(addBatchButton, 0, 3);
        mainGrid.Add(addSerialButton, 0, 3);
        mainGrid.Add(saveButton, 0, 4);

        // The ScrollView lets the whole column scroll; the frame's bottom margin of -22 extends it
        // past the page's bottom edge.
        Body = new Frame
        {
            Margin = new Thickness(0, 0, 0, -22),
            Content = new ScrollView { Content = mainGrid }
        };
    }

    /// <summary>
    /// Turns a translation key into the binding that the translation markup extension produces, so
    /// code can bind text the same way XAML markup would.
    /// </summary>
    private static BindingBase Translate(string key) =>
        ((IMarkupExtension<BindingBase>)new TranslationExtension { Key = key }).ProvideValue(null);
}
