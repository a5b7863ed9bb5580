/*
 * Builds, in code, the row template for serial-number items on the stock transfer request item
 * page. Each row is a three-column grid holding a barcode icon, the item's bound SerialNumber and
 * its bound CreateDateFormated text. Label styles are looked up by key, first in the page's
 * resources and then in the application's.
 */
using Logistics.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Logistics.Pages.StockTransferRequest;

public partial class StockTransferRequestItemPage : BaseContentPage<StockTransferRequestItemPageModel>
{
    private DataTemplate CreateSerialNumberItemTemplate()
    {
        // The factory runs once per realized row, so each row gets its own grid and labels, and
        // the bindings resolve against that row's item.
        return new DataTemplate(() =>
        {
            var grid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition(new GridLength(25)),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(new GridLength(70))
                },
                Margin = new Thickness(0, 5, 0, 0),
                ColumnSpacing = 10
            };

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
            serialNumberLabel.SetBinding(Label.TextProperty, "SerialNumber");
            grid.Children.Add(serialNumberLabel);

            var createDateLabel = new Label
            {
                Style = FindStyle("BodySLabelStyle")
            };
            Grid.SetColumn(createDateLabel, 2);
            createDateLabel.SetBinding(Label.TextProperty, "CreateDateFormated");
            grid.Children.Add(createDateLabel);

            return grid;
        });
    }

    private Style FindStyle(string key)
    {
        // A page-level entry wins over an application one with the same key. A non-Style value
        // under the key throws on the cast.
        if (Resources.TryGetValue(key, out var value))
            return (Style)value;

        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue))
            return (Style)appValue;

        // Returned when neither dictionary has the key, leaving the label with its default style.
        return null;
    }
}
