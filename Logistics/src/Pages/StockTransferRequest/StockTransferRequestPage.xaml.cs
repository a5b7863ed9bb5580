/*
 * Forwards events from this page to its view model. A navigation query value sets the model's
 * selection, the Enter key saves, tapping a list item hands it to the model, and changing either
 * warehouse reloads the header data.
 */
using Logistics.Controls;
using Logistics.Models;
using Microsoft.Maui.Controls.Xaml;

namespace Logistics.Pages.StockTransferRequest;

[XamlCompilation(XamlCompilationOptions.Compile)]
[QueryProperty(nameof(Selection), "selection")]
public partial class StockTransferRequestPage : BaseContentPage<StockTransferRequestPageModel>
{
    public StockTransferRequestPage(StockTransferRequestPageModel vm) :base(vm)
    {

        InitializeComponent();
    }

    /// <summary>
    /// Write-only: the "selection" query parameter passes straight through to the view model.
    /// </summary>
    public string Selection { set => ViewModel.Selection = value; }

    public override void OnKeyHandled(string key)
    {
        // The base handler runs after the save finishes, and it runs for every key.
        Application.Current.Dispatcher.Dispatch(async () =>
        {
            if (key == "Enter")
            {
                await ViewModel.Save();
            }

            base.OnKeyHandled(key);
        });
    }
    
    void OnSelectionChanges(object sender, SelectionChangedEventArgs e)
    {
        if (e.CurrentSelection == null || e.CurrentSelection.Count == 0)
        {
            return;
        }

        var collection  = (CollectionView)sender;
        Application.Current.Dispatcher.Dispatch(async () =>
        {
            // If the first item is not this type, the cast yields null, and null is passed on.
            var selectedItem = e.CurrentSelection[0] as StrockTransferExtDto;
            await ViewModel.ButtonPressed(selectedItem);
        });
        
        
        
        // Clearing the selection lets the same item be tapped again.
        collection.SelectedItem = null;
    }

    void OnSourceWarehouseValueChanged(object sender, object e)
    {
        // Changes made while loading do not start another load.
        if (ViewModel.IsLoading)
        {
            return;
        }

        Application.Current.Dispatcher.Dispatch(async () => { await ViewModel.LoadHeaderData(); });
    }

    void OnTargetWarehouseValueChanged(object sender, object e)
    {
        if (ViewModel.IsLoading)
        {
            return;
        }

        Application.Current.Dispatcher.Dispatch(async () => { await ViewModel.LoadHeaderData(); });
    }
}
