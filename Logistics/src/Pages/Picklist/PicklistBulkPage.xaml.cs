/*
 * Hosts the bulk picklist page and forwards Shell navigation query values to its view model,
 * parsing each string into an int or enum.
 */
using PrineVia.Core;
using Logistics.Controls;
using UraniumUI.Pages;

namespace Logistics.Pages.Picklist;

[QueryProperty(nameof(DocEntry), "docEntry")]
[QueryProperty(nameof(SapObjectType), "objType")]
[QueryProperty(nameof(PickMode), "pickMode")]
[QueryProperty(nameof(PicklistEntry), "picklistEntry")]
[QueryProperty(nameof(DraftEntry), "draftEntry")]
public partial class PicklistBulkPage : BaseContentPage<PicklistBulkPageModel>
{
    public PicklistBulkPage(PicklistBulkPageModel vm) : base(vm)
    {
        InitializeComponent();
    }
    
    /// <summary>
    /// A null query value leaves the view model untouched; a non-numeric string makes int.Parse
    /// throw a FormatException.
    /// </summary>
    public string? DocEntry { set { if (value != null) ViewModel.DocEntry = int.Parse(value); } }
    /// <summary>
    /// Enum.Parse accepts a member name or a numeric string and matches names case-sensitively
    /// here.
    /// </summary>
    public string? SapObjectType { set { if (value != null) ViewModel.SapObjectType = Enum.Parse<SapObjectTypeEnum>(value); } }
    public string? PickMode { set { if (value != null) ViewModel.PickMode = Enum.Parse<PrineVia.Core.PickMode>(value); } }
    public string? PicklistEntry { set { if (value != null) ViewModel.PicklistEntry = int.Parse(value); } }
    public string? DraftEntry { set { if (value != null) ViewModel.DraftEntry = int.Parse(value); } }
    
    /// <summary>
    /// Handles a selection in the serial list; a null or empty selection returns early, which
    /// covers the event raised when the selection is cleared below.
    /// </summary>
    private void OnSerialSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (e.CurrentSelection == null || e.CurrentSelection.Count == 0)
            return;

        var collectionView = (CollectionView)sender;

        Application.Current?.Dispatcher.Dispatch(async () =>
        {
        });

        // Clear selection so user can re-select later
        collectionView.SelectedItem = null;
    }
}
