/*
 * Builds in code a detail view for one serial-numbered item. The frame holds an eight-row grid
 * with a title, four caption-and-value sections bound under ItemDetail, and edit and remove
 * buttons whose commands and visibility come from the view model. CreateDetailGrid makes a
 * two-column section placed in a given outer row, and AddDetailRow fills one inner row with a
 * translated caption and a bound value. Outer row 5 is a star row with no child, so it takes the
 * spare height and pushes the buttons to the bottom.
 */
using banditoth.MAUI.Multilanguage;
using Logistics.Controls;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Logistics.Pages.General;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SerialNumberDetailPage : BaseContentPage<SerialNumberDetailPageModel>
{
    private SerialNumberDetailPage This;

    /// <summary>
    /// Registers the page as "This" in its name scope, reusing an existing scope if there is one,
    /// so bindings can refer to the page by that name.
    /// </summary>
    private void InitializeComponent()
    {
        INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
        NameScope.SetNameScope(this, nameScope);
        nameScope.RegisterName("This", this);
        if (StyleId == null)
        {
            StyleId = "This";
        }
        This = this;

        var backButtonBehavior = new BackButtonBehavior();
        backButtonBehavior.SetBinding(BackButtonBehavior.CommandProperty, "BackCommand");
        Shell.SetBackButtonBehavior(this, backButtonBehavior);

        var frame = new Frame
        {
            Margin = new Thickness(0, 0, 0, -22)
        };

        var content = new Grid
        {
            RowDefinitions = new RowDefinitionCollection(
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Star),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)),
            VerticalOptions = LayoutOptions.FillAndExpand
        };

        var title = new Label
        {
            Padding = new Thickness(0, 0, 0, 10),
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        Grid.SetRow(title, 0);
        title.SetBinding(Label.TextProperty, Translate("DetailsSerial"));
        title.SetValue(VisualElement.StyleProperty, Resource("BodyXLLabelStyle"));
        content.Children.Add(title);

        var itemGrid = CreateDetailGrid(1, new Thickness(0), 2);
        AddDetailRow(itemGrid, 0, "ItemNumberAbbr", "ItemDetail.ItemCode");
        AddDetailRow(itemGrid, 1, "Description", "ItemDetail.ItemName");
        content.Children.Add(itemGrid);

        var stockGrid = CreateDetailGrid(2, new Thickness(0, 20, 0, 0), 2);
        AddDetailRow(stockGrid, 0, "Warehouse", "ItemDetail.Warehouse");
        AddDetailRow(stockGrid, 1, "State", "ItemDetail.Status");
        content.Children.Add(stockGrid);

        var serialGrid = CreateDetailGrid(3, new Thickness(0, 20, 0, 0), 8);
        AddDetailRow(serialGrid, 0, "ManifacureSerialNumber", "ItemDetail.ManufacturerSerialNumber");
        AddDetailRow(serialGrid, 1, "SerialNumber", "ItemDetail.SerialNumber");
        AddDetailRow(serialGrid, 2, "LotNumber", "ItemDetail.LotNumber");
        AddDetailRow(serialGrid, 3, "ManifactureDate", "ItemDetail.ManufacturDateFormated");
        AddDetailRow(serialGrid, 4, "InDate", "ItemDetail.InDateFormated");
        AddDetailRow(serialGrid, 5, "ExpDate", "ItemDetail.ExpirationDateFormated");
        AddDetailRow(serialGrid, 6, "WarrantyStart", "ItemDetail.GuaranteeStartFormated");
        AddDetailRow(serialGrid, 7, "WarrantyEnd", "ItemDetail.GuaranteeEndFormated");
        content.Children.Add(serialGrid);

        var remarkGrid = CreateDetailGrid(4, new Thickness(0, 20, 0, 0), 1);
        AddDetailRow(remarkGrid, 0, "Remark", "ItemDetail.Notes");
        content.Children.Add(remarkGrid);

        var editButton = new Button
        {
            Margin = new Thickness(0, 10, 0, 0)
        };
        Grid.SetRow(editButton, 6);
        editButton.SetBinding(Button.CommandProperty, "EditCommand");
        editButton.SetBinding(Button.TextProperty, Translate("EditDetails"));
        editButton.SetBinding(VisualElement.IsVisibleProperty, "Editable");
        editButton.SetValue(VisualElement.StyleProperty, Resource("ButtonSecondaryStyle"));
        editButton.SetValue(Button.TextColorProperty, Resource("LornedexBlue"));
        editButton.SetValue(Button.BorderColorProperty, Resource("LornedexBlue"));
        content.Children.Add(editButton);

        var removeButton = new Button
        {
            Margin = new Thickness(0, 10, 0, 20)
        };
        Grid.SetRow(removeButton, 7);
        removeButton.SetBinding(VisualElement.IsVisibleProperty, "Removeable");
        removeButton.SetBinding(Button.CommandProperty, "RemoveCommand");
        removeButton.SetBinding(Button.TextProperty, Translate("RemoveSerial"));
        removeButton.SetValue(VisualElement.BackgroundColorProperty, Resource("LornedexBlue"));
        content.Children.Add(removeButton);

        frame.Content = content;
        Body = frame;
    }

    /// <summary>
    /// The caption column is fixed at 160 units and values take the rest, e.g. rowCount 8 gives
    /// eight auto rows for the serial section.
    /// </summary>
    private static Grid CreateDetailGrid(int row, Thickness padding, int rowCount)
    {
        var grid = new Grid
        {
            Padding = padding,
            ColumnDefinitions = new ColumnDefinitionCollection(
                new ColumnDefinition(new GridLength(160)),
                new ColumnDefinition(GridLength.Star)),
            ColumnSpacing = 10
        };
        Grid.SetRow(grid, row);
        // rowCount must cover every row index later passed to AddDetailRow for this grid.
        for (int i = 0; i < rowCount; i++)
        {
            grid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
        }
        return grid;
    }

    private void AddDetailRow(Grid grid, int row, string captionKey, string valuePath)
    {
        var caption = new Label();
        Grid.SetColumn(caption, 0);
        Grid.SetRow(caption, row);
        caption.SetBinding(Label.TextProperty, Translate(captionKey));
        caption.SetValue(VisualElement.StyleProperty, Resource("BodySLabelStyle"));
        grid.Children.Add(caption);

        var value = new Label();
        Grid.SetColumn(value, 1);
        Grid.SetRow(value, row);
        value.SetBinding(Label.TextProperty, valuePath);
        value.SetValue(VisualElement.StyleProperty, Resource("BodyMLabelStyle"));
        grid.Children.Add(value);
    }

    /// <summary>
    /// Gets a binding from the translation markup extension by calling ProvideValue with no service
    /// provider.
    /// </summary>
    private static BindingBase Translate(string key)
    {
        var translation = new TranslationExtension { Key = key };
        return ((IMarkupExtension<BindingBase>)translation).ProvideValue(null);
    }

    /// <summary>
    /// Looks in the page's own resources first, then the application's, whose indexer throws
    /// KeyNotFoundException when the key is in neither.
    /// </summary>
    private object Resource(string key)
    {
        return Resources.TryGetValue(key, out var value) ? value : Application.Current.Resources[key];
    }
}
