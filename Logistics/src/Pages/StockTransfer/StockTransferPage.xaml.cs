/*
 * Forwards page input to the stock transfer view model: a navigation query sets its selection,
 * Enter saves, tapping a list item runs that item's button action, and changing either warehouse
 * reloads header data. The handlers queue their async work on the app dispatcher.
 */
namespace Logistics.Pages.StockTransfer;
using Logistics.Controls;
using Logistics.Models;
[XamlCompilation(XamlCompilationOptions.Compile)]
[QueryProperty(nameof(Selection), "selection")]
public partial class StockTransferPage : BaseContentPage<StockTransferPageModel>
{
    public StockTransferPage(StockTransferPageModel vm) : base(vm)
    {
        InitializeComponent();
    }

    /// <summary>
    /// Write-only; the value from the "selection" query parameter goes straight to the view model.
    /// </summary>
    public string Selection { set => this.ViewModel.Selection = value; }

    

    public override void OnKeyHandled(string key)
    {
        Application.Current.Dispatcher.Dispatch(async () =>
        {
            if (key == "Enter")
            {

                await this.ViewModel.Save();
            }
            // Runs only after any save has finished, inside the dispatched callback.
            base.OnKeyHandled(key);
        });
    }


    private void OnSelectionChanges(object sender, SelectionChangedEventArgs e)
    {
        if (e.CurrentSelection is not null && e.CurrentSelection.Count != 0)
        {
            CollectionView cv = (CollectionView)sender;
            Application.Current.Dispatcher.Dispatch(async () =>
            {
                StrockTransferExtDto selection = e.CurrentSelection[0] as StrockTransferExtDto;
                // Execute button command
                await this.ViewModel.ButtonPressed(selection);
            });
            // Cleared so the same item can be tapped again; the queued command reads the item from
            // the event args.
            cv.SelectedItem = null;
        }

    }

    private void OnSourceWarehouseValueChanged(object sender, object e)
    {
        // Value changes made while the view model is loading start no reload.
        if (ViewModel.IsLoading)
            return;
        Application.Current.Dispatcher.Dispatch(async () =>
        {
            await ViewModel.LoadHeaderData();
        });

    }


    private void OnTargetWarehouseValueChanged(object sender, object e)
    {
        if (ViewModel.IsLoading)
            return;
        Application.Current.Dispatcher.Dispatch(async () =>
        {
            await ViewModel.LoadHeaderData();
        });
    }
}
