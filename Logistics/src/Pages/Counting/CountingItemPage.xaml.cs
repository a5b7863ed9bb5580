/*
 * Code-behind for the counting item page: it takes Shell query parameters and passes them, parsed,
 * to the view model. It maps hardware key names and the plus and minus buttons onto edits of the
 * quantity field, and turns batch or serial list taps into view model calls. The constructor runs
 * InitializeComponent and then InitializeLayout, which builds fldQty and wires these handlers.
 */
using PrineVia.Core;
using Logistics.Controls;

namespace Logistics.Pages.Counting;

[QueryProperty(nameof(DocEntry), "docEntry")]
[QueryProperty(nameof(LineNum), "lineNum")]
[QueryProperty(nameof(Mode), "mode")]
[QueryProperty(nameof(ItemBarcode), "itemBarcode")]
[QueryProperty(nameof(Selection), "selection")]
public partial class CountingItemPage : BaseContentPage<CountingItemPageModel>
{
    public CountingItemPage(CountingItemPageModel vm) : base(vm)
    {
        InitializeComponent();
        InitializeLayout();
    }

    /// <summary>
    /// int.Parse throws on text that is not a number; a null value leaves DocEntry unchanged.
    /// </summary>
    public string DocEntry
    {
        set
        {
            if (value != null)
            {
                ViewModel.DocEntry = int.Parse(value);
            }
        }
    }

    public string LineNum
    {
        set
        {
            if (value != null)
            {
                ViewModel.LineNum = int.Parse(value);
            }
        }
    }

    public string Mode
    {
        set
        {
            if (value != null)
            {
                ViewModel.Mode = int.Parse(value);
            }
        }
    }

    public string ItemBarcode
    {
        set
        {
            if (value != null)
            {
                ViewModel.ItemBarcode = value;
            }
        }
    }

    /// <summary>
    /// Unlike the other query setters, this one also passes null through to the view model.
    /// </summary>
    public string Selection
    {
        set
        {
            ViewModel.Selection = value;
        }
    }

    public override void OnKeyHandled(string key)
    {
        // Runs on the application dispatcher; for "Enter", base.OnKeyHandled runs only after
        // Action has completed, and unknown keys go straight to it.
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

    #region Events

    private void OnIncrement_Clicked(object sender, EventArgs e)
    {
        Increment();
    }

    private void OnDecrement_Clicked(object sender, EventArgs e)
    {
        Decrement();
    }

    #endregion

    #region Private methods

    private void Increment()
    {
        fldQty.Focus();
        // Blank or unparseable text counts as 0: "" becomes "1", "2.5" becomes "3.5". Parsing uses
        // the current culture.
        double quantity = (String.IsNullOrWhiteSpace(fldQty.Text) || !double.TryParse(fldQty.Text, out double parsed)) ? 0 : parsed;
        quantity += 1;
        fldQty.Text = quantity.ToString();
    }

    private void Decrement()
    {
        fldQty.Focus();
        double quantity = (String.IsNullOrWhiteSpace(fldQty.Text) || !double.TryParse(fldQty.Text, out double parsed)) ? 0 : parsed;
        quantity -= 1;
        // Results at or below zero are clamped to "0": "0.5" gives -0.5 and is shown as "0", and
        // "" also gives "0".
        fldQty.Text = (quantity <= 0) ? "0" : quantity.ToString();
    }

    private void OnBatchSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // Setting SelectedItem to null below raises SelectionChanged again with an empty
        // selection; this check ends that second call.
        if (e.CurrentSelection == null || e.CurrentSelection.Count == 0)
        {
            return;
        }

        var ctl = (CollectionView)sender;
        Application.Current.Dispatcher.Dispatch(async () =>
        {
            if (e.CurrentSelection[0] is CountingBatchLineDto dto)
            {
                await ViewModel.BatchButtonPressed(dto.BatchNumber);
            }
        });
        // Clearing the selection at once lets the same batch row be tapped again.
        ctl.SelectedItem = null;
    }


    private void OnSerialSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (e.CurrentSelection == null || e.CurrentSelection.Count == 0)
        {
            return;
        }

        var ctl = (CollectionView)sender;
        Application.Current.Dispatcher.Dispatch(async () =>
        {
            if (e.CurrentSelection[0] is CountingSerialLineDto dto)
            {
                await ViewModel.SerialButtonPressed(dto.SerialNumber);
            }
        });

        ctl.SelectedItem = null;
    }

    #endregion
}
