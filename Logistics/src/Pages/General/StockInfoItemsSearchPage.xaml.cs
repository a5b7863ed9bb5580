/*
 * Hands the warehouse code from the navigation query to the view model, reruns an empty search
 * when the search box is cleared, and sends a tapped item's code to the view model, then clears
 * the selection so the same item can be tapped again.
 */
using Logistics.Controls;
using Logistics.Models;

namespace Logistics.Pages.General;

[XamlCompilation(XamlCompilationOptions.Compile)]
[QueryProperty(nameof(WarehouseCode), "warehouseCode")]
public partial class StockInfoItemsSearchPage : BaseContentPage<StockInfoItemsSearchPageModel>
{
	public StockInfoItemsSearchPage(StockInfoItemsSearchPageModel vm) : base(vm)
	{
		InitializeComponent();
	}

	public string WarehouseCode
	{
		set
		{
			// A null query value leaves the view model's code unchanged.
			if (value != null)
			{
				ViewModel.WarehouseCode = value;
			}
		}
	}

	private void OnSearchTextChanged(object sender, TextChangedEventArgs e)
	{
		if (string.IsNullOrEmpty(e.NewTextValue))
		{
			Application.Current.Dispatcher.Dispatch(async () =>
			{
				await ViewModel.PerformSearch("");
			});
		}
	}

	private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
	{
		if (e.CurrentSelection is null || e.CurrentSelection.Count == 0)
		{
			return;
		}

		CollectionView collectionView = (CollectionView)sender;
		Application.Current.Dispatcher.Dispatch(async () =>
		{
			ItemListExtDto? chosenSearchItem = e.CurrentSelection[0] as ItemListExtDto;
			await ViewModel.ButtonPressed(chosenSearchItem.ItemCode);
		});
		// Clearing re-raises SelectionChanged with no items, which the guard above ignores.
		collectionView.SelectedItem = null;
	}
}
