/*
 * Code-behind for a pick-detail screen. Shell query parameters are parsed into the view model, and
 * the quantity field takes focus once it loads. Hardware keys or the plus/minus buttons change the
 * quantity text or run the view model's action. Taps on batch and serial rows are passed to the
 * view model, and the selection is then cleared so the same row can be tapped again. Several
 * handlers queue their work on the dispatcher, so focus changes and awaited view-model calls run
 * after the current event returns.
 */
using PrineVia.Core;
using Logistics.Controls;

namespace Logistics.Pages.Picklist;

[QueryProperty(nameof(DocEntry), "docEntry")]
[QueryProperty(nameof(SapObjectType), "objType")]
[QueryProperty(nameof(ItemCode), "itemcode")]
[QueryProperty(nameof(PosNumber), "pos")]
[QueryProperty(nameof(PickMode), "pickMode")]
[QueryProperty(nameof(RawBarcode), "rawBarcode")]
[QueryProperty(nameof(MeasureUnitCode), "measureUnitCode")]
[QueryProperty(nameof(PicklistEntry), "picklistEntry")]
[QueryProperty(nameof(Selection), "selection")]
public partial class PicklistDetailPage : BaseContentPage<PicklistDetailPageModel>
{
    public PicklistDetailPage(PicklistDetailPageModel vm) : base(vm)
    {
        InitializeComponent();
    }

    /// <summary>
    /// Query values arrive as strings. A null value means the parameter was absent and leaves the
    /// view model untouched, while a malformed number or enum name makes Parse throw.
    /// </summary>
    public string DocEntry { set { if (value != null) ViewModel.DocEntry = int.Parse(value); } }
    public string SapObjectType { set { if (value != null) ViewModel.SapObjectType = Enum.Parse<SapObjectTypeEnum>(value); } }
    public string ItemCode { set { if (value != null) ViewModel.ItemCode = value; } }
    public string PosNumber { set { if (value != null) ViewModel.PosNumber = int.Parse(value); } }
    public string PickMode { set { if (value != null) ViewModel.PickMode = Enum.Parse<PickMode>(value); } }
    public string RawBarcode { set { if (value != null) ViewModel.RawBarcode = value; } }
    public string MeasureUnitCode { set { if (value != null) ViewModel.MeasureUnitCode = value; } }
    public string PicklistEntry { set { if (value != null) ViewModel.PicklistEntry = int.Parse(value); } }
    /// <summary>
    /// Unlike the other setters, Selection is assigned even when null, which clears any earlier
    /// value.
    /// </summary>
    public string Selection { set { ViewModel.Selection = value; } }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        // Removing the handler before adding it keeps a single subscription when the page appears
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

        // The switch runs on the dispatcher, so base.OnKeyHandled runs only after an awaited
        // Action completes.
        Application.Current.Dispatcher.Dispatch(async () =>
        {
            switch(key)
            {
                case "Enter": await ViewModel.Action(); break;
                case "Increment": Increment(); break;
                case "Decrement": Decrement(); break;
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
        // A failed parse leaves qty at 0, so empty or non-numeric text becomes "1".
        double.TryParse(fldQty.Text, out var qty);
        ++qty;
        fldQty.Text = qty.ToString();
    }
    private void Decrement()
    {
        fldQty.Focus();
        double.TryParse(fldQty.Text, out var qty);
        --qty;
        // The result is clamped at zero: "0.5" gives -0.5, which is shown as "0", while "3"
        // becomes "2".
        fldQty.Text = qty <= 0 ? "0" : qty.ToString();
    }

    private void OnBatchSelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (e.CurrentSelection == null || e.CurrentSelection.Count == 0)
            return;

        var cv = (CollectionView)sender;
        Application.Current.Dispatcher.Dispatch(async () =>
        {
            // Rows that are not batch lines are ignored.
            if (e.CurrentSelection[0] is PicklistBatchLineDto picklistBatchLine)
                await ViewModel.BatchButtonPressed(picklistBatchLine);
        });

        // Clearing lets the same row be chosen again. It also raises SelectionChanged with an
        // empty selection, which the early return above ignores.
        cv.SelectedItem = null;
    }

    private void OnSerialSelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (e.CurrentSelection == null || e.CurrentSelection.Count == 0)
            return;

        var cv = (CollectionView)sender;
        Application.Current.Dispatcher.Dispatch(async () =>
        {
            if (e.CurrentSelection[0] is PicklistSerialLineDto picklistSerialLine)
                await ViewModel.SerialButtonPressed(picklistSerialLine);
        });

        cv.SelectedItem = null;
    }

    /// <summary>
    /// Focus is queued on the dispatcher, so the quantity field gets it back after the picker's
    /// change event completes.
    /// </summary>
    private void OnPickerChanged(object sender, object e)
    {
        Application.Current.Dispatcher.Dispatch(() =>
        {
            fldQty.Focus();
        });
    }
}
