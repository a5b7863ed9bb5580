/*
 * Code-behind that forwards search-box and list-tap events to the view model, dispatching each
 * call so it runs after the handler returns.
 */
using Logistics.Models;
using Logistics.Services;

namespace Logistics.Pages.Picklist;

public partial class PicklistPickingListPage : Controls.BaseContentPage<PicklistPickingListPageModel>
{
	public PicklistPickingListPage(PicklistPickingListPageModel vm) : base(vm)
	{
		InitializeComponent();
	}

	private void OnSearchTextChanged(object sender, TextChangedEventArgs e)
	{
		// Searches only when the text becomes null or empty, such as on clearing the box.
		if (string.IsNullOrEmpty(e.NewTextValue))
			Application.Current.Dispatcher.Dispatch(async () => await ViewModel.PerformSearch(e.NewTextValue));
	}

	private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
	{
		if (e.CurrentSelection == null || e.CurrentSelection.Count == 0) return;
		var collectionView = (CollectionView)sender;

		Application.Current.Dispatcher.Dispatch(async () =>
		{
			var currentSelectionItem = e.CurrentSelection[0] as PickingListExtDto;
			await ViewModel.ButtonPressed(currentSelectionItem);
		});
		// Clearing the selection lets the same row be tapped again; the resulting empty-selection
		// event exits early above.
		collectionView.SelectedItem = null;
	}
}
