/*
 * Code-behind that forwards UI events to its view model: emptying the search box reruns the search
 * with an empty query, and tapping an item passes its item code to the view model.
 */
using Logistics.Controls;
using Logistics.Models;

namespace Logistics.Pages.StockInfo;

public partial class StockInfoItemsPage : BaseContentPage<StockInfoItemsPageModel>
{
    public StockInfoItemsPage(StockInfoItemsPageModel vm) : base(vm)
    {
        InitializeComponent();
    }
    
    private void OnSearchTextChanged(object sender, TextChangedEventArgs e)
    {
        if (string.IsNullOrEmpty(e.NewTextValue)) Application.Current.Dispatcher.Dispatch(async () => 
            await ViewModel.PerformSearch(""));
    }

    private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // Clearing SelectedItem below raises this event again with an empty selection, which this
        // return ignores.
        if (e.CurrentSelection == null || e.CurrentSelection.Count == 0) return;

        var collectionView = (CollectionView)sender;
        Application.Current.Dispatcher.Dispatch(async () =>
        {
            var data = e.CurrentSelection[0] as ItemListExtDto;
            await ViewModel.ButtonPressed(data.ItemCode);
        });
        // Resetting the selection lets the same item be tapped again; the dispatched lambda has
        // already captured e.
        collectionView.SelectedItem = null;
    }
}
