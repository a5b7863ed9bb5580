using Logistics.Controls;
using Logistics.Pages.FineLinea;
using Logistics.Pages.Wave;
using Microsoft.Maui.Controls.Xaml;
using Newtonsoft.Json;

namespace Logistics.Pages.Picklist;

[XamlCompilation(XamlCompilationOptions.Compile)]
[QueryProperty(nameof(DocEntry), "docEntry")]
[QueryProperty(nameof(SapObjectType), "objType")]
[QueryProperty(nameof(ItemCode), "itemcode")]
[QueryProperty(nameof(PosNumber), "pos")]
[QueryProperty(nameof(PickMode), "pickMode")]
[QueryProperty(nameof(RawBarcode), "rawBarcode")]
[QueryProperty(nameof(MeasureUnitCode), "measureUnitCode")]
[QueryProperty(nameof(PicklistEntry), "picklistEntry")]
[QueryProperty(nameof(Selection), "selection")]
public partial class PicklistDetailReturnPage : BaseContentPage<PicklistDetailReturnPageModel>
{
    /// <summary>
    /// Called once per batch row, so each row gets its own views. The bindings are string paths
    /// resolved against the row's data, so a renamed property leaves the label blank without an
    /// error.
    /// </summary>
    private DataTemplate CreateBatchItemTemplate() => new DataTemplate(() =>
    {
        // Column indexes passed to Add below rely on this order: icon, batch number, expiry date,
        // quantity.
        var batchGrid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(new GridLength(25)),
                new ColumnDefinition(new GridLength(120)),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(new GridLength(50))
            },
            Margin = new Thickness(0, 5, 10, 0),
            ColumnSpacing = 10
        };

        var barcodeImage = new Image
        {
            Source = ImageSource.FromFile("ico_200_barcode"),
            WidthRequest = 22,
            VerticalOptions = LayoutOptions.Start
        };
        batchGrid.Add(barcodeImage, 0);

        var batchNumberLabel = new Label();
        batchNumberLabel.SetBinding(Label.TextProperty, "BatchNumber");
        batchNumberLabel.Style = FindStyle("BodySLabelStyle");
        batchGrid.Add(batchNumberLabel, 1);

        var expirationDateLabel = new Label();
        expirationDateLabel.SetBinding(Label.TextProperty, "ExpirationDateFormated");
        expirationDateLabel.Style = FindStyle("BodySLabelStyle");
        batchGrid.Add(expirationDateLabel, 2);

        var quantityLabel = new Label();
        quantityLabel.SetBinding(Label.TextProperty, "Quantity");
        quantityLabel.Style = FindStyle("BodySLabelStyle");
        // Right-aligns the quantity inside its fixed 50-wide column.
        quantityLabel.HorizontalOptions = LayoutOptions.EndAndExpand;
        batchGrid.Add(quantityLabel, 3);

        return batchGrid;
    });

    private Style FindStyle(string key)
    {
        // A page-level style wins over an application style with the same key. This returns null
        // when the key is missing or is not a Style.
        if (Resources.TryGetValue(key, out var value) || (Application.Current?.Resources.TryGetValue(key, out value) ?? false))
            return value as Style;
        return null;
    }
}
