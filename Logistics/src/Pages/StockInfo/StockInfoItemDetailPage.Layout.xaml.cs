/*
 * Builds the stock item detail page in code: a title, a barcode-print toolbar item, a text-only
 * tab strip and six content cards. All cards share one grid cell under the tabs, and only the
 * overview card starts visible. Two cards are caption/value grids and four are lists bound under
 * ItemDetail. Only the batch and serial lists accept a selection.
 */
using banditoth.MAUI.Multilanguage;
using Logistics.Controls;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Sharpnado.Tabs;
using Application = Microsoft.Maui.Controls.Application;
using Button = Microsoft.Maui.Controls.Button;
using Grid = Microsoft.Maui.Controls.Grid;

namespace Logistics.Pages.StockInfo;

public partial class StockInfoItemDetailPage
    : BaseContentPage<StockInfoItemDetailPageModel>
{
    private sealed class DetailHolder
    {
    }

    /// <summary>
    /// Tab changes are reported to OnSelectedTabIndexChanged.
    /// </summary>
    private TabHostView TabHostButton;
    private View cardOverview, cardStock, cardBatch, cardSerial, cardTransaction, cardATP;

    private void InitializeComponent()
    {
        SetBinding(TitleProperty, Translate("StockInfoDetailTitle"));

        var print = new ToolbarItem();
        print.SetBinding(MenuItem.TextProperty, Translate("Barcodes"));
        print.SetBinding(MenuItem.CommandProperty, "PrintItemLabelCommand");
        ToolbarItems.Add(print);

        TabHostButton = new TabHostView { HeightRequest = 60 };
        foreach (var key in new[] { "General", "OnHandUpper", "BatchNumbers", "Booked", "OutstandingOrders" })
        {
            var tab = new MaterialUnderlinedTabItem { IconOptions = IconOptions.TextOnly };
            tab.SetBinding(TabTextItem.LabelProperty, Translate(key));
            TabHostButton.Tabs.Add(tab);
        }
        TabHostButton.SelectedTabIndexChanged += OnSelectedTabIndexChanged;

        cardOverview = Rows(("ItemNumberAbbr", "ItemDetail.ItemCode"), ("Description", "ItemDetail.ItemName"),
            ("Barcode", "ItemDetail.Barcode"), ("Group", "ItemDetail.ItmsGrpNam"), ("Unit", "ItemDetail.Unit"));
        cardStock = Rows(("OnHandUpper", "ItemDetail.OnHand"), ("Ordered", "ItemDetail.OnOrder"),
            ("BinLocation", "ItemDetail.DefaultBinCode"));
        cardBatch = List("ItemDetail.BatchNumbers", OnBatchSelectionChanged, "BatchNumber", "ExpirationDateFormated", "Quantity");
        cardSerial = List("ItemDetail.SerialNumbers", OnSerialSelectionChanged, "SerialNumber", "Warehouse", "CreateDateFormated");
        cardTransaction = List("ItemDetail.Transactions", null, "DocumentFormated", "DateFormated", "QuantityFormated");
        cardATP = List("ItemDetail.AvailableToPromises", null, "CardName", "DocDueDate", "Quantity");

        var root = new Grid { RowDefinitions = { new(GridLength.Auto), new(GridLength.Star) } };
        root.Add(TabHostButton, 0, 0);
        foreach (var card in new[] { cardOverview, cardStock, cardBatch, cardSerial, cardTransaction, cardATP })
        {
            card.IsVisible = card == cardOverview;
            root.Add(card, 0, 1);
        }

        Body = new Frame { Margin = new Thickness(0, 0, 0, -22), Content = root };
    }

    /// <summary>
    /// ProvideValue is called with a null service provider.
    /// </summary>
    private static BindingBase Translate(string key) =>
        ((IMarkupExtension<BindingBase>)new TranslationExtension { Key = key }).ProvideValue(null);

    /// <summary>
    /// Returns null when the key is missing or is not a Style, which leaves the label with its
    /// default look.
    /// </summary>
    private static Style Resource(string key) =>
        Application.Current?.Resources.TryGetValue(key, out var value) == true ? value as Style : null;

    /// <summary>
    /// Adds one Auto row per pair, with the caption in column 0 and the value in column 1. For
    /// example, three pairs fill rows 0 to 2. The grid is wrapped in a scroll view.
    /// </summary>
    private static View Rows(params (string Caption, string Path)[] rows)
    {
        var grid = new Grid { ColumnDefinitions = { new(GridLength.Auto), new(GridLength.Star) }, ColumnSpacing = 20, Padding = new Thickness(0, 10) };
        for (var i = 0; i < rows.Length; i++)
        {
            grid.RowDefinitions.Add(new(GridLength.Auto));
            var caption = new Label { Style = Resource("BodySLabelStyle") };
            caption.SetBinding(Label.TextProperty, Translate(rows[i].Caption));
            var value = new Label { Style = Resource("BodyMLabelStyle") };
            value.SetBinding(Label.TextProperty, rows[i].Path);
            grid.Add(caption, 0, i);
            grid.Add(value, 1, i);
        }
        return new ScrollView { Content = grid };
    }

    /// <summary>
    /// A null handler gives a list with SelectionMode.None; otherwise the handler is attached.
    /// </summary>
    private static View List(string source, EventHandler<SelectionChangedEventArgs> selected, params string[] columns)
    {
        var list = new CollectionView
        {
            SelectionMode = selected is null ? SelectionMode.None : SelectionMode.Single,
            ItemTemplate = new DataTemplate(() =>
            {
                // With three paths, the first takes the Star column and the other two size to
                // their content.
                var row = new Grid { ColumnDefinitions = { new(GridLength.Star), new(GridLength.Auto), new(GridLength.Auto) }, ColumnSpacing = 10, Margin = new Thickness(0, 5) };
                for (var i = 0; i < columns.Length; i++)
                {
                    var cell = new Label { Style = Resource("BodySLabelStyle") };
                    cell.SetBinding(Label.TextProperty, columns[i]);
                    row.Add(cell, i);
                }
                return row;
            })
        };
        // The source path is resolved against the page's binding context.
        list.SetBinding(ItemsView.ItemsSourceProperty, source);
        if (selected is not null)
        {
            list.SelectionChanged += selected;
        }
        return list;
    }
}
