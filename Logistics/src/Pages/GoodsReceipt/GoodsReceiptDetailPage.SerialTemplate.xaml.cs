/*
 * Builds one serial-number row in code: a three-column grid holding a barcode icon, the bound
 * serial number and its bound creation date. Each call to LoadDataTemplate creates a new grid, and
 * the row's binding context supplies the text; FindStyle reads a shared label style from
 * application resources.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace Logistics.Pages.GoodsReceipt {
    public partial class GoodsReceiptDetailPage : Logistics.Controls.BaseContentPage<GoodsReceiptDetailPageModel> {

        private sealed class SerialNumberTemplate {
            internal object LoadDataTemplate() {
                // The three fixed columns plus two 10-unit gaps take 25 + 120 + 70 + 20 = 235
                // units.
                var grid = new Grid {
                    ColumnDefinitions = {
                        new ColumnDefinition(new GridLength(25.0)),
                        new ColumnDefinition(new GridLength(120.0)),
                        new ColumnDefinition(new GridLength(70.0)),
                    },
                    Margin = new Thickness(0.0, 5.0, 0.0, 0.0),
                    ColumnSpacing = 10.0,
                };

                var image = new Image {
                    Source = ImageSource.FromFile("ico_200_barcode"),
                    WidthRequest = 22.0,
                    VerticalOptions = LayoutOptions.Start,
                };
                Grid.SetColumn(image, 0);
                grid.Children.Add(image);

                var label = new Label();
                Grid.SetColumn(label, 1);
                // Binding paths are plain strings, so a renamed property only fails at runtime,
                // leaving the label empty.
                label.SetBinding(Label.TextProperty, "SerialNumber");
                label.Style = FindStyle("BodySLabelStyle");
                grid.Children.Add(label);

                var label0 = new Label();
                Grid.SetColumn(label0, 2);
                label0.SetBinding(Label.TextProperty, "CreateDateFormated");
                label0.Style = FindStyle("BodySLabelStyle");
                grid.Children.Add(label0);

                return grid;
            }

            private static Style FindStyle(string key) {
                // Returns null when there is no current application, the key is absent, or the
                // resource is not a Style.
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value))
                    return value as Style;
                return null;
            }
        }
    }
}
