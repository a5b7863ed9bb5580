/*
 * Builds the view for one counted serial: a three-column grid with a barcode icon, the serial
 * number and its creation date. The labels use string-path bindings, so they take their text from
 * whatever binding context the returned grid receives.
 */
using Logistics.Controls;
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace Logistics.Pages.Counting;

public partial class CountingItemPage : BaseContentPage<CountingItemPageModel>
{
    static View BuildCountTemplate()
    {
        // Only the middle column is star-sized. For example, on a 300-wide row it gets 300 - 25 -
        // 70 - 2×10 spacing = 185.
        var grid = new Grid
        {
            ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition { Width = 25 },
                new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                new ColumnDefinition { Width = 70 },
            },
            Margin = new Thickness(0, 5, 0, 0),
            ColumnSpacing = 10,
        };

        // Icon
        grid.Add(new Image
        {
            Source = "ico_200_barcode",
            WidthRequest = 22,
            VerticalOptions = LayoutOptions.Start,
        }, 0);

        // Item label
        var serialNumberLabel = new Label
        {
            Style = (Style)Application.Current.Resources["BodySLabelStyle"],
        };
        serialNumberLabel.SetBinding(Label.TextProperty, "SerialNumber");
        grid.Add(serialNumberLabel, 1);

        // Date label
        var createDateLabel = new Label
        {
            Style = (Style)Application.Current.Resources["BodySLabelStyle"],
        };
        createDateLabel.SetBinding(Label.TextProperty, "CreateDateFormated");
        grid.Add(createDateLabel, 2);

        // No binding context is set here, so the bindings resolve only once a context reaches the
        // grid.
        return grid;
    }
}
