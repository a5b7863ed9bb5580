/*
 * Code-behind for the return-detail page. Shell query parameters are parsed into the view model,
 * with null values skipped except for Selection. The page keeps the quantity field focused when it
 * appears, after picker changes and on each step. Enter, Increment and Decrement keys and the +/-
 * buttons step or submit. Taps in the batch or serial list are forwarded to the view model, and
 * the selection is cleared.
 */
using PrineVia.Core;
using Logistics.Controls;

namespace Logistics.Pages.Picklist;

[XamlCompilation(XamlCompilationOptions.Compile)]
[QueryProperty("DocEntry", "docEntry")]
[QueryProperty("SapObjectType", "objType")]
[QueryProperty("ItemCode", "itemcode")]
[QueryProperty("PosNumber", "pos")]
[QueryProperty("PickMode", "pickMode")]
[QueryProperty("RawBarcode", "rawBarcode")]
[QueryProperty("MeasureUnitCode", "measureUnitCode")]
[QueryProperty("PicklistEntry", "picklistEntry")]
[QueryProperty("Selection", "selection")]
public partial class PicklistDetailReturnPage : BaseContentPage<PicklistDetailReturnPageModel>
{
    public PicklistDetailReturnPage(PicklistDetailReturnPageModel vm) : base(vm)
    {
        InitializeComponent();
    }

    #region Query props
    /// <summary>
    /// Int32.Parse throws on non-numeric text, so a bad docEntry fails during navigation.
    /// </summary>
    public string DocEntry
    {
        set
        {
            if (value != null)
                ViewModel.DocEntry = Int32.Parse(value);
        }
    }

    public string SapObjectType
    {
        set
        {
            // Enum.Parse accepts a member name or its numeric value and throws on anything else.
            if (value != null)
                ViewModel.SapObjectType = Enum.Parse<SapObjectTypeEnum>(value);
        }
    }

    public string ItemCode
    {
        set
        {
            if (value != null)
                ViewModel.ItemCode = value;
        }
    }

    public string PosNumber
    {
        set
        {
            if (value != null)
                ViewModel.PosNumber = Int32.Parse(value);
        }
    }

    public string PickMode
    {
        set
        {
            if (value != null)
                ViewModel.PickMode = Enum.Parse<PickMode>(value);
        }
    }

    public string RawBarcode
    {
        set
        {
            if (value != null)
                ViewModel.RawBarcode = value;
        }
    }

    public string MeasureUnitCode
    {
        set
        {
            if (value != null)
                ViewModel.MeasureUnitCode = value;
        }
    }

    public string PicklistEntry
    {
        set
        {
            if (value != null)
                ViewModel.PicklistEntry = Int32.Parse(value);
        }
    }

    /// <summary>
    /// Unlike the other setters, a null value is passed through and overwrites the view model's
    /// Selection.
    /// </summary>
    public string Selection
    {
        set
        {
            ViewModel.Selection = value;
        }
    }
    #endregion

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // Removing before adding keeps one handler even though OnAppearing runs on every return to
        // the page.
        fldQty.Loaded -= OnQtyLoaded;
        fldQty.Loaded += OnQtyLoaded;
        // A field that is already loaded does not raise Loaded again, so it is focused directly.
        if (fldQty.IsLoaded)
            fldQty.Focus();
    }

    private void OnQtyLoaded(object sender, EventArgs e)
    {
        fldQty.Focus();
    }

    public override void OnKeyHandled(string key)
    {
        // Handled on the UI dispatcher because the action and the field edits touch views.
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

            // The base handler runs only after the key's own work, including the awaited Action.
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
        // Blank or unparsable text counts as 0, so "abc" becomes 1 and "2.5" becomes 3.5. Parsing
        // uses the current culture.
        double amount = String.IsNullOrWhiteSpace(fldQty.Text) || !Double.TryParse(fldQty.Text, out double parsed) ? 0.0d : parsed;
        amount++;
        // The result is negative only when the start was below -1; for example, "-3" steps to -2
        // and is shown as "0".
        fldQty.Text = amount < 0 ? "0" : amount.ToString();
    }

    private void Decrement()
    {
        fldQty.Focus();
        double amount = String.IsNullOrWhiteSpace(fldQty.Text) || !Double.TryParse(fldQty.Text, out double parsed) ? 0.0d : parsed;
        // There is no lower bound here, so "0" steps to "-1".
        amount--;
        fldQty.Text = amount.ToString();
    }

    private void OnBatchSelectionChanged(object sender,
        SelectionChangedEventArgs e)
    {
        // The check also ends the second event raised when the selection is reset to null below.
        if (e.CurrentSelection == null || e.CurrentSelection.Count == 0)
            return;


        var collectionView = (CollectionView) sender;

        Application.Current.Dispatcher.Dispatch(async () =>
        {
            if (e.CurrentSelection[0] is PicklistBatchLineDto item)
            {
                await ViewModel.BatchButtonPressed(item);
            }
        });

        // Clearing the selection lets the same row be tapped again to raise a new event.
        collectionView.SelectedItem = null;
    }

    private void OnSerialSelectionChanged(object sender,
        SelectionChangedEventArgs e)
    {
        if (e.CurrentSelection == null || e.CurrentSelection.Count == 0)
            return;


        var collectionView = (CollectionView) sender;

        Application.Current.Dispatcher.Dispatch(async () =>
        {
            if (e.CurrentSelection[0] is PicklistSerialLineDto item)
            {
                await ViewModel.SerialButtonPressed(item);
            }
        });

        collectionView.SelectedItem = null;
    }

    /// <summary>
    /// The dispatch defers focus until the picker's own handling has finished.
    /// </summary>
    private void OnPickerChanged(object sender, object e)
    {
        Application.Current.Dispatcher.Dispatch(() => { fldQty.Focus(); });
    }
}
