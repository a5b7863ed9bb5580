using Logistics.Controls;
using Logistics.Pages.Procurement;
using Microsoft.Maui.Controls.Xaml;

namespace Logistics.Pages.Picklist;

[XamlCompilation(XamlCompilationOptions.Compile)]
[QueryProperty(
    nameof(DocEntry),
    "docEntry")]
[QueryProperty(
    nameof(SapObjectType),
    "objType")]
[QueryProperty(
    nameof(ItemCode),
    "itemcode")]
[QueryProperty(
    nameof(PosNumber),
    "pos")]
[QueryProperty(
    nameof(PickMode),
    "pickMode")]
[QueryProperty(
    nameof(RawBarcode),
    "rawBarcode")]
[QueryProperty(
    nameof(MeasureUnitCode),
    "measureUnitCode")]
[QueryProperty(
    nameof(PicklistEntry),
    "picklistEntry")]
[QueryProperty(
    nameof(Selection),
    "selection")]
public partial class PicklistDetailReturnPage : BaseContentPage<PicklistDetailReturnPageModel>
{
    #region [SECTION - #CONSTRUCTORS]
    public PicklistDetailReturnPage()
    {
        InitializeComponent();
        BindingContext = new PicklistDetailReturnPageModel(Navigation, this);
        CollectionViewHelper.SuppressScrollIfNotNeeded(this.PicklistDocumentLinesCollectionView);
    }
    #endregion [SECTION - #CONSTRUCTORS]

    protected override void OnAppearing()
    {
        MenuBarItemExit.IsEnabled = true;
        MenuBarItemMore.IsEnabled = true;
        base.OnAppearing();
    }

    private void DataTemplate_Loaded(object? sender, EventArgs e)
    {
        var cont = sender as Grid;

        if (cont is not null)
        {
            cont.BindingContextChanged += Cont_BindingContextChanged;
        }
    }

    /// <summary>
    /// Rows can be given a new line object, so the icon's visibility is recomputed each time the
    /// binding context changes rather than once on load.
    /// </summary>
    private void Cont_BindingContextChanged(object? sender, EventArgs e)
    {
        var cont = sender as Grid;
        if (cont != null)
        {

            var dc = cont.BindingContext as PicklistDocumentLinesDto;


            if (dc is not null)
            {

                List<Image> lstImges = cont.Children.OfType<Image>().ToList();
                // The barcode icon is recognised by a binding context equal to
                // "SerialNumberPlaceHolder", not by its position among the children. If no image
                // matches, the row's visibility is left unchanged.
                Image? imgBarcode = lstImges.Where(x => x?.BindingContext?.ToString() == "SerialNumberPlaceHolder").FirstOrDefault();

                if (imgBarcode is not null)
                {
                    // A serial number equal to the item code is shown without the barcode icon.
                    if (dc.SerialNumber == dc.ItemCode)
                    {
                        imgBarcode.IsVisible = false;
                    }
                    else
                    {
                        imgBarcode.IsVisible = true;
                    }
                }
            }
        }
    }

    private DataTemplate CreateSerialNumberItemTemplate()
    {
        return new DataTemplate(() =>
        {
            // Three fixed columns of 25, 120 and 70 plus two 10-unit gaps make each row 235 units
            // wide. The 25 column holds the 22-wide icon.
            var grid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection(
                    new ColumnDefinition(new GridLength(25d)),
                    new ColumnDefinition(new GridLength(120d)),
                    new ColumnDefinition(new GridLength(70d))),
                Margin = new Thickness(0d, 5d, 0d, 0d),
                ColumnSpacing = 10d
            };

            var imgBarcode = new Image
            {
                Source = ImageSource.FromFile("ico_200_barcode"),
                WidthRequest = 22d,
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetColumn(imgBarcode, 0);
            grid.Children.Add(imgBarcode);

            var lblSerialNumber = new Label
            {
                Style = FindStyle("BodySLabelStyle")
            };
            lblSerialNumber.SetBinding(Label.TextProperty, new Binding("SerialNumber"));
            Grid.SetColumn(lblSerialNumber, 1);
            grid.Children.Add(lblSerialNumber);

            var lblCreateDate = new Label
            {
                Style = FindStyle("BodySLabelStyle")
            };
            lblCreateDate.SetBinding(Label.TextProperty, new Binding("CreateDateFormated"));
            Grid.SetColumn(lblCreateDate, 2);
            grid.Children.Add(lblCreateDate);

            return grid;
        });
    }

    /// <summary>
    /// A style in the page's resources takes precedence over an application style with the same
    /// key. If neither exists, the label keeps its default style.
    /// </summary>
    private Style? FindStyle(string key)
    {
        if (Resources.TryGetValue(key, out var value) && value is Style style)
        {
            return style;
        }

        if (Application.Current?.Resources.TryGetValue(key, out value) == true && value is Style appStyle)
        {
            return appStyle;
        }

        return null;
    }
}
