/*
 * Code-behind for a goods receipt list page: emptying the search box reruns the view model's
 * search with that empty text, and picking a list row hands the row to the view model's
 * ButtonPressed, with both calls queued on the application dispatcher.
 */
using banditoth.MAUI.Multilanguage;

using Logistics.Controls;
using Logistics.Models;

namespace Logistics.Pages.GoodsReceipt;

public partial class GoodsReceiptsPage : BaseContentPage<GoodsReceiptsPageModel>
{
    public GoodsReceiptsPage(GoodsReceiptsPageModel vm)
        : base(vm)
    {
        InitializeComponent();
    }

    /// <summary>
    /// Only an emptied box starts a search here; typed text is not searched from this handler.
    /// </summary>
    private void OnSearchTextChanged(object? sender, TextChangedEventArgs e)
    {
        // Ha törlik a szöveget, automatikusan dobjon ki mindent
        if (string.IsNullOrEmpty(e.NewTextValue))
        {
            Application.Current!.Dispatcher.Dispatch(async () =>
            {
                await ViewModel.PerformSearch(e.NewTextValue);
            });
        }
    }

    void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // Setting SelectedItem to null below raises this event again with an empty selection,
        // which this check skips.
        if (e.CurrentSelection != null && e.CurrentSelection.Count > 0)
        {
            var collectionView = sender as CollectionView;
            // The queued work runs after this handler returns, so the selection is already cleared
            // and tapping the same row again raises a fresh change.
            Application.Current!.Dispatcher.Dispatch(async () =>
            {
                // A selected item of another type arrives here as null.
                var dto = e.CurrentSelection[0] as GoodsReceiptExtDto;

                await ViewModel.ButtonPressed(dto);
            });
            // Javasoljuk, hogy a kiválasztás törlése után végezze el a kiválasztott elem feldolgozását.
            collectionView!.SelectedItem = null;
        }
    }
}
