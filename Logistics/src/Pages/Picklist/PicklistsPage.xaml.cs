/*
 * Page that lists picklists: it passes the navigation "listNum" value and user actions to its view
 * model, dispatching async calls to the UI thread.
 */
using System;
using Logistics.Controls;
using Logistics.Models;

namespace Logistics.Pages.Picklist;

[QueryProperty(nameof(ListNum), "listNum")]
public partial class PicklistsPage: BaseContentPage<PicklistsPageModel>
{
    public PicklistsPage(PicklistsPageModel vm) : base(vm)
    {
        InitializeComponent();
    }

    public int ListNum { set => ViewModel.ListNum = value; }
    
    private void OnSearchTextChanged(object sender, Microsoft.Maui.Controls.TextChangedEventArgs e)
    {
        // A search is only started when the text becomes empty, and it passes that empty value.
        if (String.IsNullOrEmpty(e.NewTextValue))
            Application.Current.Dispatcher.Dispatch(async () => await ViewModel.PerformSearch(e.NewTextValue));
    }
    
    private void OnSelectionChanged(object sender, Microsoft.Maui.Controls.SelectionChangedEventArgs e)
    {
        if (e.CurrentSelection is null || e.CurrentSelection.Count == 0)
            return;

        var collectionView = (Microsoft.Maui.Controls.CollectionView)sender;

        Application.Current.Dispatcher.Dispatch(async () =>
        {
            // The item is read from the event arguments, so resetting SelectedItem below doesn't
            // lose it.
            PicklistExtDto selectedItem = e.CurrentSelection[0] as PicklistExtDto;
            await ViewModel.ButtonPressed(selectedItem);
        });

        // Clearing the selection lets the same row be tapped again; the SelectionChanged event
        // this raises has an empty selection and returns early.
        collectionView.SelectedItem = null;
    }
    
}
