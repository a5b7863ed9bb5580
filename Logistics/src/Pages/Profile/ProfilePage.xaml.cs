/*
 * Hands a tapped profile list entry to the view model, then clears the selection so the same entry
 * can be tapped again.
 */
using Logistics.Controls;

namespace Logistics.Pages.Profile;

public partial class ProfilePage : BaseContentPage<ProfilePageModel>
{
    public ProfilePage(ProfilePageModel vm) : base(vm)
	{
		InitializeComponent();
    }

    private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // Clearing the selection below raises this event again with nothing selected, and this
        // check ends that call.
        if (e.CurrentSelection == null || e.CurrentSelection.Count == 0)
            return;
        var collectionView = (CollectionView)sender;
        // The view model call is queued, so the selection is cleared without waiting for it.
        Application.Current.Dispatcher.Dispatch(async () =>
        {
            var select = (e.CurrentSelection[0] as ListButtonCell);
            await ViewModel.ButtonPressed(select.ListButtonType);
        });
        //Deselect item
        collectionView.SelectedItem = null;
    }
}
