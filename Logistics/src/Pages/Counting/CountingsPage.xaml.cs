/*
 * Passes a tapped list item to the view model, clears the selection, and hides the add-line
 * toolbar item unless ad hoc entry is enabled.
 */
using Logistics.Controls;
using Logistics.Models;
using System.Diagnostics.CodeAnalysis;
namespace Logistics.Pages.Counting;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class CountingsPage : BaseContentPage<CountingsPageModel>
{
	public CountingsPage(CountingsPageModel vm) : base(vm)
	{
		InitializeComponent();
	}

    private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (e.CurrentSelection == null || e.CurrentSelection.Count == 0)
            return;

        CollectionView collectionView = (CollectionView)sender;

        Application.Current.Dispatcher.Dispatch(async () =>
        {
            var item = e.CurrentSelection[0] as CountingListExtDto;
            await this.ViewModel.ButtonPressed(item);
        });

        // Clearing the selection lets the same item be tapped again; the handler then runs again
        // with an empty selection, which the guard above ignores.
        collectionView.SelectedItem = null;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        if (!ViewModel.AdHocEnabled) ToolbarItems.Remove(AddNewCountingLineToolbarItem);
    }
}
