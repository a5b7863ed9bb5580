/*
 * Backs a page that takes a "code" navigation query value into its view model, reruns an empty
 * search when the search box is cleared, and hands a tapped list item to the view model.
 */
using Logistics.Controls;
using Logistics.Models;

namespace Logistics.Pages.General;

[QueryProperty(nameof(Code), "code")]
public partial class BarcodeAddPage : BaseContentPage<BarcodeAddPageModel>
{
    public BarcodeAddPage(BarcodeAddPageModel vm) : base(vm)
    {
        InitializeComponent();
    }

    public string Code
    {
        set => ViewModel.Code = value;
    }

    void OnSearchTextChanged(object sender, TextChangedEventArgs e)
    {
        // Only clearing the box triggers a search here, and it runs with an empty term.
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
        if (e.CurrentSelection == null || e.CurrentSelection.Count == 0)
            return;

        var ui = (CollectionView)sender;

        Application.Current.Dispatcher.Dispatch(async () =>
        {
            var item = e.CurrentSelection[0] as ItemListExtDto;
            await ViewModel.ButtonPressed(item);
        });

        // Clearing the selection lets the same item be tapped again; the resulting empty-selection
        // event stops at the early return above.
        ui.SelectedItem = null;
    }
}
