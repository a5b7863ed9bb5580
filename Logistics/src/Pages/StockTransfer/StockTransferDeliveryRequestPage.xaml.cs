/*
 * Code-behind for the delivery request page. It takes docEntry, lineNum and selection from Shell
 * navigation query parameters, and its generic base page pairs it with
 * StockTransferDeliveryRequestPageModel. Its navigation overrides only pass through to the base
 * page.
 */
using EVRALIX.PopupMessage;
using Logistics.Controls;
using Logistics.Values;
using Microsoft.Maui.Layouts;

namespace Logistics.Pages.StockTransfer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [QueryProperty(nameof(DocEntry), "docEntry")]
    [QueryProperty(nameof(LineNum), "lineNum")]
    [QueryProperty(nameof(Selection), "selection")]
    public partial class StockTransferDeliveryRequestPage : BaseContentPage<StockTransferDeliveryRequestPageModel>
    {
        public StockTransferDeliveryRequestPage()
        {
            InitializeComponent();
        }

        protected override void OnNavigatedTo(NavigatedToEventArgs args)
        {
            base.OnNavigatedTo(args);
        }

        protected override void OnNavigatedFrom(NavigatedFromEventArgs args)
        {
            base.OnNavigatedFrom(args);
        }
    }
}
