/*
 * Builds, in code, the row layout for serial-number items: a 25-unit icon column, a star column
 * for the serial number and a 70-unit column for the creation date. Values come from bindings on
 * each row's item, so the template keeps no state.
 */
using Logistics.Controls;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Logistics.Pages.StockTransfer;

public partial class StockTransferItemPage : BaseContentPage<StockTransferItemPageModel>
{
    private DataTemplate CreateSerialNumberTemplate()
    {
        // The factory runs for each row that is created, so no view instance is shared between
        // rows.
        return new DataTemplate(() =>
        {
            var grid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection(
                    new ColumnDefinition(new GridLength(25)),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(new GridLength(70))),
                Margin = new Thickness(0, 5, 0, 0),
                ColumnSpacing = 10
            };

            // Width 22 fits inside the 25-unit column, and Start keeps the icon at the top if the
            // serial number wraps.
            var barcodeImage = new Image
            {
                Source = ImageSource.FromFile("ico_200_barcode"),
                WidthRequest = 22,
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetColumn(barcodeImage, 0);
            grid.Children.Add(barcodeImage);

            var serialNumberLabel = new Label
            {
                Style = FindStyle("BodySLabelStyle")
            };
            Grid.SetColumn(serialNumberLabel, 1);
            // The binding has a path but no source, so the value comes from each row's binding
            // context.
            serialNumberLabel.SetBinding(Label.TextProperty, new Binding("SerialNumber"));
            grid.Children.Add(serialNumberLabel);

            var createDateLabel = new Label
            {
                Style = FindStyle("BodySLabelStyle")
            };
            Grid.SetColumn(createDateLabel, 2);
            // The path must match the item's property name exactly as spelled here, or the label
            // stays empty.
            createDateLabel.SetBinding(Label.TextProperty, new Binding("CreateDateFormated"));
            grid.Children.Add(createDateLabel);

            return grid;
        });
    }
}
