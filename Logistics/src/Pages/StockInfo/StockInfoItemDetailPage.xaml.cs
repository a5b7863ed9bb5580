namespace Logistics.Pages.StockInfo;

using Logistics.Controls;
using Logistics.Models;
using Microsoft.Maui.Controls.Xaml;

[XamlCompilation(XamlCompilationOptions.Compile)]
[QueryProperty(nameof(Code), "code")]
public partial class StockInfoItemDetailPage : BaseContentPage<StockInfoItemDetailPageModel>
{
    public StockInfoItemDetailPage(StockInfoItemDetailPageModel vm)
        : base(vm)
    {
        InitializeComponent();
    }

    public string Code
    {
        set
        {
            this.ViewModel.Code = value;
        }
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        TabHostButton.SelectedIndex = 0;
    }

    private void OnSelectedTabIndexChanged(object sender, SelectedPositionChangedEventArgs e)
    {
        if (TabHostButton is null) return;
        switch (e.SelectedPosition)
        {
            case 0:
                cardOverview.IsVisible = true;
                cardStock.IsVisible = false;
                cardBatch.IsVisible = false;
                cardSerial.IsVisible = false;
                cardTransaction.IsVisible = false;
                cardATP.IsVisible = false;
                break;
            case 1:
                cardOverview.IsVisible = false;
                cardStock.IsVisible = true;
                cardBatch.IsVisible = false;
                cardSerial.IsVisible = false;
                cardTransaction.IsVisible = false;
                cardATP.IsVisible = false;
                break;
            case 2:
                cardOverview.IsVisible = false;
                cardStock.IsVisible = false;
                if (this.ViewModel.ItemDetail.SerialNumbers?.Count > 0)
                {
                    cardSerial.IsVisible = true;
                }
                else
                {
                    cardBatch.IsVisible = true;
                }
                cardTransaction.IsVisible = false;
                cardATP.IsVisible = false;
                break;
            case 3:
                cardOverview.IsVisible = false;
                cardStock.IsVisible = false;
                cardBatch.IsVisible = false;
                cardSerial.IsVisible = false;
                cardTransaction.IsVisible = true;
                cardATP.IsVisible = false;
                break;
            case 4:
                cardOverview.IsVisible = false;
                cardStock.IsVisible = false;
                cardBatch.IsVisible = false;
                cardSerial.IsVisible = false;
                cardTransaction.IsVisible = false;
                cardATP.IsVisible = true;
                break;

        }
    }

    private void OnBatchSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // Check if there is a current selection
        if (e.CurrentSelection is null || e.CurrentSelection.Count == 0) return;

        // Cast sender to CollectionView
        var collectionView = (CollectionView)sender;

        // Dispatch the operation to the UI thread
        Application.Current.Dispatcher.Dispatch(async () =>
        {
            // Cast the selected item to ItemBatchNumberExtDto
            if (e.CurrentSelection[0] is ItemBatchNumberExtDto selectedBatch)
            {
                // Call the ViewModel's method to handle the batch button press
                await ViewModel.BatchButtonPressed(selectedBatch.BatchNumber);
            }
        });

        // Reset the selected item to null to clear the selection
        collectionView.SelectedItem = null;
    }

    private void OnSerialSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // Check if there is a current selection
        if (e.CurrentSelection is null || e.CurrentSelection.Count == 0) return;

        // Cast sender to CollectionView
        var collectionView = (CollectionView)sender;

        // Dispatch the operation to the UI thread
        Application.Current.Dispatcher.Dispatch(async () =>
        {
            // Cast the selected item to ItemSerialNumberExtDto
            if (e.CurrentSelection[0] is ItemSerialNumberExtDto selectedSerial)
            {
                // Call the ViewModel's method to handle the serial button press
                await ViewModel.SerialButtonPressed(selectedSerial.SerialNumber);
            }
        });

        // Reset the selected item to null to clear the selection
        collectionView.SelectedItem = null;
    }
}
