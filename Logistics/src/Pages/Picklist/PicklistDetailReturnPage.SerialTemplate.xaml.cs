/*
 * Builds the row template for serial-number lines on the return picklist page: a grid holding a
 * barcode icon, the serial number and its formatted create date. Each row grid subscribes to its
 * own binding-context changes when it loads. On every bind to a PicklistSerialLineDto, the icon is
 * hidden when the serial number equals the view model's item code and shown otherwise.
 */
using PrineVia.Core;
using Logistics.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Logistics.Pages.Picklist;

public partial class PicklistDetailReturnPage : BaseContentPage<PicklistDetailReturnPageModel>
{
    /// <summary>
    /// Hooks the grid's rebinds only once it has loaded, so each later change of its line re-runs
    /// the icon check.
    /// </summary>
    private void DataTemplate_Loaded(object? sender, EventArgs e)
    {
        var cont = sender as Grid;

        if (cont is not null)
        {
            cont.BindingContextChanged += Cont_BindingContextChanged;
        }
    }

    private void Cont_BindingContextChanged(object? sender, EventArgs e)
    {
        var cont = sender as Grid;
        if (cont != null)
        {

            var dc = cont.BindingContext as PicklistSerialLineDto;


            if (dc is not null)
            {

                List<Image> lstImges = cont.Children.OfType<Image>().ToList();
                // The icon is told apart from other images by the string marker given to it as its
                // BindingContext in CreateSerialNumberItemTemplate.
                Image? imgBarcode = lstImges.Where(x => x?.BindingContext?.ToString() == "SerialNumberPlaceHolder").FirstOrDefault();

                if (imgBarcode is not null)
                {
                    // With item code "A100", serial "A100" hides the icon and "S-17" shows it.
                    // Both branches set the flag so a rebound grid never keeps the previous line's
                    // state.
                    if (dc.SerialNumber == ViewModel.ItemCode)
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
            // Columns of 25, 120 and 70 with two 10-unit gaps make each row 235 units wide.
            var grid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection(
                    new ColumnDefinition(new GridLength(25d)),
                    new ColumnDefinition(new GridLength(120d)),
                    new ColumnDefinition(new GridLength(70d))),
                Margin = new Thickness(0d, 5d, 0d, 0d),
                ColumnSpacing = 10d
            };
            grid.Loaded += DataTemplate_Loaded;

            var imgBarcode = new Image
            {
                Source = ImageSource.FromFile("ico_200_barcode"),
                WidthRequest = 22d,
                VerticalOptions = LayoutOptions.Start,
                BindingContext = "SerialNumberPlaceHolder"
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
}
