/*
 * Connects the item page to its view model. The Shell query parameters docEntry, lineNum and
 * selection are passed on to the model. Input from hardware keys, the plus and minus buttons, and
 * taps on batch or serial rows becomes either a quantity change or a model call. The quantity
 * field gets focus once it has loaded. Key and row-tap work is queued on the application
 * dispatcher, so it runs after the current handler returns.
 */
using PrineVia.Core;
using Logistics.Controls;

namespace Logistics.Pages.StockTransfer;

[QueryProperty(nameof(DocEntry), "docEntry")]
[QueryProperty(nameof(LineNum), "lineNum")]
[QueryProperty(nameof(Selection), "selection")]
public partial class StockTransferItemPage : BaseContentPage<StockTransferItemPageModel>
{
    public StockTransferItemPage(StockTransferItemPageModel vm) : base(vm)
    {
        InitializeComponent();
    }

    public string? DocEntry
    {
        // int.Parse throws on a value that is not an integer, and a null value leaves the model
        // unchanged.
        set { if (value != null) ViewModel.DocEntry = int.Parse(value); }
    }

    public string? LineNum
    {
        set { if (value != null) ViewModel.LineNum = int.Parse(value); }
    }

    public string? Selection
    {
        set { ViewModel.Selection = value; }
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // Detaching the handler before attaching it keeps only one handler when the page appears
        // more than once.
        fldQty.Loaded -= OnQtyLoaded;
        fldQty.Loaded += OnQtyLoaded;
    }

    private void OnQtyLoaded(object? sender, EventArgs e)
    {
        fldQty.Focus();
    }

    public override void OnKeyHandled(string key)
    {
        Application.Current?.Dispatcher.Dispatch(async () =>
        {
            switch (key)
            {
                case "Enter":
                    await ViewModel.Action();
                    break;
                case "Increment":
                    Increment();
                    break;
                case "Decrement":
                    Decrement();
                    break;
            }
            base.OnKeyHandled(key);
        });
    }

    private void OnIncrement_Clicked(object sender, EventArgs e)
    {
        Increment();
    }

    private void OnDecrement_Clicked(object sender, EventArgs e)
    {
        Decrement();
    }

    private void Increment()
    {
        fldQty.Focus();
        // Text that does not parse counts as 0, so an empty field becomes "1" and "4" becomes "5".
        var num = double.TryParse(fldQty.Text, out var parsed) ? parsed : 0;
        num++;
        fldQty.Text = num.ToString();
    }

    private void Decrement()
    {
        fldQty.Focus();
        var num = double.TryParse(fldQty.Text, out var parsed) ? parsed : 0;
        num--;
        // Results at or below zero show as "0", so "0.5" steps down to "0" rather than "-0.5".
        fldQty.Text = num <= 0 ? "0" : num.ToString();
    }

    private void OnBatchSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (e.CurrentSelection is not { Count: > 0 })
        {
            return;
        }

        var collection = (CollectionView)sender;

        Application.Current?.Dispatcher.Dispatch(async () =>
        {
            if (e.CurrentSelection[0] is StockTransferBatchLineDto dto)
            {
                await ViewModel.BatchButtonPressed(dto);
            }
        });

        // Clearing the selection lets the same row be tapped again. The SelectionChanged event
        // this raises has an empty selection and returns early.
        collection.SelectedItem = null;
    }

    private void OnSerialSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (e.CurrentSelection is not { Count: > 0 })
        {
            return;
        }

        var collection = (CollectionView)sender;

        Application.Current?.Dispatcher.Dispatch(async () =>
        {
            if (e.CurrentSelection[0] is StockTransferSerialLineDto dto)
            {
                await ViewModel.SerialButtonPressed(dto);
            }
        });

        collection.SelectedItem = null;
    }
}
