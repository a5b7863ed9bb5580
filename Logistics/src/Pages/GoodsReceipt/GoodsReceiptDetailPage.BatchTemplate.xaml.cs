/*
 * Builds in code the row shown for one batch entry: a four-column grid holding a barcode icon,
 * then labels bound to BatchNumber, ExpirationDateFormated and Quantity on the row's binding
 * context, so each item must expose those property names.
 */
using Logistics.Controls;

namespace Logistics.Pages.GoodsReceipt;

public partial class GoodsReceiptDetailPage : BaseContentPage<GoodsReceiptDetailPageModel>
{
    private sealed class BatchNumberRowTemplate
    {
        internal object LoadDataTemplate()
        {
            // Only the third column stretches. The others are fixed at 25, 120 and 50 units, so
            // the expiration date takes whatever width is left.
            var grid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition(new GridLength(25.0)),
                    new ColumnDefinition(new GridLength(120.0)),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(new GridLength(50.0))
                },
                Margin = new Thickness(0.0, 5.0, 10.0, 0.0),
                ColumnSpacing = 10.0
            };

            var image = new Image
            {
                Source = ImageSource.FromFile("ico_200_barcode"),
                WidthRequest = 22.0,
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetColumn(image, 0);
            grid.Children.Add(image);

            var batchNumberLabel = new Label();
            Grid.SetColumn(batchNumberLabel, 1);
            batchNumberLabel.SetBinding(Label.TextProperty, "BatchNumber");
            // A dynamic resource stays linked to its key, so replacing BodySLabelStyle restyles
            // rows that already exist.
            batchNumberLabel.SetDynamicResource(VisualElement.StyleProperty, "BodySLabelStyle");
            grid.Children.Add(batchNumberLabel);

            var expirationDateLabel = new Label();
            Grid.SetColumn(expirationDateLabel, 2);
            expirationDateLabel.SetBinding(Label.TextProperty, "ExpirationDateFormated");
            expirationDateLabel.SetDynamicResource(VisualElement.StyleProperty, "BodySLabelStyle");
            grid.Children.Add(expirationDateLabel);

            var quantityLabel = new Label();
            Grid.SetColumn(quantityLabel, 3);
            quantityLabel.SetBinding(Label.TextProperty, "Quantity");
            quantityLabel.SetDynamicResource(VisualElement.StyleProperty, "BodySLabelStyle");
            // Aligns the quantity to the right edge of its 50-unit column.
            quantityLabel.HorizontalOptions = LayoutOptions.EndAndExpand;
            grid.Children.Add(quantityLabel);

            // Each call builds a new grid, so rows never share controls.
            return grid;
        }
    }
}
