using PrineVia.Core;
using Logistics.Controls;
using Logistics.Models;
using Microsoft.Maui.Controls;

namespace Logistics.Pages.Picklist;

/// <summary>
/// This page is used to display a document with its items and packages
/// </summary>
[QueryProperty(nameof(DocEntry), "docEntry")]
[QueryProperty(nameof(SapObjectType), "objType")]
[QueryProperty(nameof(PicklistEntry), "picklistEntry")]
public partial class PicklistPage : BaseContentPage<PicklistPageModel>
{
    /// <summary>
    /// Constructor for the picklist page with its view model
    /// </summary>
    /// <param name="vm">The page's view model</param>
    public PicklistPage(PicklistPageModel vm) : base(vm)
    {
        InitializeComponent();
    }

    /// <summary>
    /// Set the document entry for the page
    /// </summary>
    public int DocEntry { set => ViewModel.DocEntry = value; }

    /// <summary>
    /// Set the sap object type for the page
    /// </summary>
    /// <exception cref="ArgumentException"></exception>
    public string SapObjectType { set => ViewModel.SapObjectType = Enum.Parse<SapObjectTypeEnum>(value); }

    /// <summary>
    /// Set the picklist entry for the page
    /// </summary>
    /// <exception cref="FormatException"></exception>
    public string PicklistEntry { set
        {
            if (value != null)
                ViewModel.PicklistEntry = int.Parse(value);
        } }

    /// <summary>
    /// Handle the key press event for the page
    /// </summary>
    /// <param name="key"></param>
    public override void OnKeyHandled(string key)
    {
        Application.Current.Dispatcher.Dispatch(async () =>
        {
            if (key == "Enter")
            {
                await ViewModel.Save();
            }
            base.OnKeyHandled(key);
        });
    }

    /// <summary>
    /// Handle the tab change event for the page
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnSelectedTabIndexChanged(object sender, SelectedPositionChangedEventArgs e)
    {
        if (TabHostButton == null)
            return;

        Application.Current.Dispatcher.Dispatch(async () =>
        {
            await ViewModel.OnTabChanged(e.SelectedPosition);
        });
    }

    /// <summary>
    /// Handle the item press event for the collection view
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnSelectionChanges(object sender, SelectionChangedEventArgs e)
    {
        if (e.CurrentSelection == null || e.CurrentSelection.Count == 0)
            return;

        var collectionView = (CollectionView)sender;
        Application.Current.Dispatcher.Dispatch(async () =>
        {
            var line = e.CurrentSelection[0] as PicklistItemExtDto;
            await ViewModel.ButtonPressed(line);
        });

        // remove selection
        collectionView.SelectedItem = null;
    }

    private void OnPackageSelection(object sender, SelectionChangedEventArgs e)
    {
        if (e.CurrentSelection == null || e.CurrentSelection.Count == 0)
            return;

        var collectionView = (CollectionView)sender;
        Application.Current.Dispatcher.Dispatch(async () =>
        {
            var package = e.CurrentSelection[0] as OrderPackageExtDto;
            await ViewModel.EditPackage(package);
        });

        // remove selection
        collectionView.SelectedItem = null;
    }
}
