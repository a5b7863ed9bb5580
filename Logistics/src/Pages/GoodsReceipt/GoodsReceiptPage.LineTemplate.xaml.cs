/*
 * Builds, in code, the view for one line: a three-column grid with a thumbnail on the left, item
 * code, kind icon, name and bin code in the middle, and quantity with its unit on the right. Every
 * value comes from bindings given as property-name strings, so the elements show data from
 * whatever object becomes their binding context. Styles are dynamic resources looked up by key at
 * run time.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace Logistics.Pages.GoodsReceipt;

public partial class GoodsReceiptPage
{
    private sealed partial class oi
    {
        /// <summary>
        /// Creates a new grid on each call and caches nothing, so separate rows never share
        /// elements; the result is typed as object.
        /// </summary>
        internal object LoadDataTemplate()
        {
            // Columns 0 and 2 size to their content and column 1 takes the remaining width, so
            // width changes land on the middle column.
            var grid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection(
                    new ColumnDefinition(GridLength.Auto),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Auto)),
                ColumnSpacing = 10,
                Padding = new Thickness(0),
                Margin = new Thickness(0, 5, 0, 0)
            };

            var thumbnail = new Image
            {
                HeightRequest = 24,
                WidthRequest = 24,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(0, 5, 0, 0)
            };
            // The binding is by property name only; if the context has no Thumbnail property, the
            // image source simply stays unset.
            thumbnail.SetBinding(Image.SourceProperty, "Thumbnail");
            Grid.SetColumn(thumbnail, 0);
            grid.Children.Add(thumbnail);

            var details = new StackLayout { Spacing = 0 };
            // The stack gets column 1 here but is added to the grid only after its children are
            // filled.
            Grid.SetColumn(details, 1);

            var header = new HorizontalStackLayout { Spacing = 10 };

            var itemCode = new Label();
            itemCode.SetBinding(Label.TextProperty, "ItemCode");
            itemCode.SetDynamicResource(VisualElement.StyleProperty, "BodyMLabelStyle");
            header.Children.Add(itemCode);

            var itemKind = new Image
            {
                HeightRequest = 24,
                WidthRequest = 24,
                HorizontalOptions = LayoutOptions.Center
            };
            itemKind.SetBinding(Image.SourceProperty, "ItemKind");
            header.Children.Add(itemKind);

            details.Children.Add(header);

            // The negative top margin pulls the name up against the header row.
            var itemName = new Label { Margin = new Thickness(0, -5, 0, 0) };
            itemName.SetBinding(Label.TextProperty, "ItemName");
            itemName.SetDynamicResource(VisualElement.StyleProperty, "BodySLabelStyle");
            details.Children.Add(itemName);

            var binCode = new Label();
            binCode.SetBinding(Label.TextProperty, "BinCodeFormatted");
            binCode.SetDynamicResource(VisualElement.StyleProperty, "BodySLabelStyle");
            // The bin label is hidden whenever HasBinCode is false, so the stack leaves no blank
            // line for it.
            binCode.SetBinding(VisualElement.IsVisibleProperty, "HasBinCode");
            details.Children.Add(binCode);

            grid.Children.Add(details);

            var quantityPanel = new StackLayout
            {
                Spacing = 1,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            Grid.SetColumn(quantityPanel, 2);
            // One binding on the panel hides both the quantity and its unit together.
            quantityPanel.SetBinding(VisualElement.IsVisibleProperty, "ShowQuantity");

            var quantity = new Label();
            quantity.SetBinding(Label.TextProperty, "QuantityFormatted");
            quantity.SetDynamicResource(VisualElement.StyleProperty, "BodyLLabelStyle");
            quantity.HorizontalTextAlignment = TextAlignment.End;
            quantityPanel.Children.Add(quantity);

            var measureUnit = new Label
            {
                Margin = new Thickness(0, -5, 0, 0),
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            measureUnit.SetBinding(Label.TextProperty, "MeasureUnit");
            measureUnit.SetDynamicResource(VisualElement.StyleProperty, "BodySLabelStyle");
            // Both labels are end-aligned so the unit sits flush right under the quantity.
            measureUnit.HorizontalTextAlignment = TextAlignment.End;
            quantityPanel.Children.Add(measureUnit);

            grid.Children.Add(quantityPanel);

            return grid;
        }
    }
}
