/*
 * Hosts a page that takes its inputs from navigation query parameters and attaches the view
 * model's RequestFocus handler only while the page is on screen.
 */
using Logistics.Controls;
using Logistics.Models;
using Logistics.ViewModels.Picklist;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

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
    public PicklistDetailReturnPage()
    {
        InitializeComponent();
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();

        // Removing the handler here balances the one added in OnAppearing, so repeated appearances
        // do not stack duplicate handlers.
        ViewModel.RequestFocus -= OnRequestFocus;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        // Attached on each appearance rather than in the constructor so that it comes back after
        // OnDisappearing has removed it.
        ViewModel.RequestFocus += OnRequestFocus;
    }
}
