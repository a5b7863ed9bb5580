/*
 * Lets a user work on one stock transfer request line: Shell navigation passes docEntry, lineNum
 * and selection in as strings, and their setters copy them into the view model. The quantity field
 * takes focus once loaded and changes by one through the plus and minus buttons or the Increment
 * and Decrement keys. Enter runs the view model's action. A tap on a batch or serial row hands
 * that row to the view model, and the selection is then cleared.
 */
using PrineVia.Core;
using PrineVia.Global;
using Logistics.Controls;
using Microsoft.Maui.Controls.Xaml;
using System;

namespace Logistics.Pages.StockTransferRequest;
[QueryProperty(nameof(DocEntry), "docEntry")]
[QueryProperty(nameof(LineNum), "lineNum")]
[QueryProperty(nameof(Selection), "selection")]
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class StockTransferRequestItemPage : BaseContentPage<StockTransferRequestItemPageModel>
{
    /// <summary>
    /// InitializeComponent creates the XAML elements, such as fldQty, that every handler below
    /// uses, so it has to run first.
    /// </summary>
    public StockTransferRequestItemPage(StockTransferRequestItemPageModel vm) : base(vm)
    {
        InitializeComponent();
        AfterGeneratedConstructor();
    }

    public string DocEntry
    {
        set
        {
            // A missing parameter leaves the view model's value unchanged. Text that is not a
            // whole number makes int.Parse throw.
            if (value != null)
                ViewModel.DocEntry = int.Parse(value);
        }
    }
    public string LineNum
    {
        set
        {
            if (value != null)
                ViewModel.LineNum = int.Parse(value);
        }
    }
    public string Selection
    {
        set
        {
            // Unlike the numeric parameters, the value is passed on as is, null included.
            ViewModel.Selection = value;
        }
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // Removing the handler before adding it keeps repeated appearances from stacking handlers,
        // so one load focuses the field only once.
        fldQty.Loaded -= OnQtyLoaded;
        fldQty.Loaded += OnQtyLoaded;
    }

    private void OnQtyLoaded(object sender, EventArgs e)
    {
        fldQty.Focus();
    }

    public override void OnKeyHandled(string key)
    {
        // The key is handled on the main thread. base.OnKeyHandled runs inside the dispatched
        // action, after the awaited view model action, and it is the only step for any other key.
        Application.Current.Dispatcher.Dispatch(async () =>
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

    void OnIncrement_Clicked(object sender, EventArgs e)
    {
        Increment();
    }
    void OnDecrement_Clicked(object sender, EventArgs e)
    {
        Decrement();
    }
    void Increment()
    {
        fldQty.Focus();
        // When parsing fails, qty stays 0, so empty or non-numeric text becomes "1". For example,
        // "2.5" becomes "3.5".
        double.TryParse(fldQty.Text, out double qty);
        qty++;
        fldQty.Text = qty.ToString();
    }
    void Decrement()
    {
        fldQty.Focus();
        // Unparsable text gives 0 and then -1, which the clamp shows as "0". "0.5" becomes "0" as
        // well, because -0.5 is below zero.
        double.TryParse(fldQty.Text, out double qty);
        qty--;
        fldQty.Text = qty >= 0 ? qty.ToString() : "0";
    }
    private void OnBatchSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // Clearing SelectedItem below raises this event again with an empty selection, and this
        // return ignores it.
        if (e.CurrentSelection == null || e.CurrentSelection.Count == 0)
            return;
        var collectionView = (CollectionView)sender;
        Application.Current.Dispatcher.Dispatch(async () =>
        {

            if (e.CurrentSelection[0] is StockTransferBatchLineDto selitem)
            {
                await ViewModel.BatchButtonPressed(selitem);
            }
        });
        // Clearing runs right away, before the dispatched call, so the same row can be tapped
        // again.
        collectionView.SelectedItem = null;
    }
    private void OnSerialSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (e.CurrentSelection == null || e.CurrentSelection.Count == 0)
            return;
        var collectionView = (CollectionView)sender;
        Application.Current.Dispatcher.Dispatch(async () =>
        {

            if (e.CurrentSelection[0] is StockTransferSerialLineDto selitem)
            {
                await ViewModel.SerialButtonPressed(selitem);
            }
        });
        collectionView.SelectedItem = null;
    }
}
