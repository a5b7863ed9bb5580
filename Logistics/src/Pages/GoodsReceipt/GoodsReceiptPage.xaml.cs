/*
 * Takes a document entry and an object type from Shell navigation query parameters and hands them
 * to the page model, then routes an Enter key press, tab changes and list taps to the model's
 * async methods on the UI dispatcher.
 */
using PrineVia.Core;
using Logistics.Controls;
using Logistics.Models;

namespace Logistics.Pages.GoodsReceipt;

[XamlCompilation(XamlCompilationOptions.Compile)]
[QueryProperty(nameof(DocEntry), "docEntry")]
[QueryProperty(nameof(SapObjectType), "objType")]
public partial class GoodsReceiptPage : BaseContentPage<GoodsReceiptPageModel>
{
    public GoodsReceiptPage(GoodsReceiptPageModel vm) : base(vm)
    {
        InitializeComponent();
    }

    public int DocEntry
    {
        set => ViewModel.DocEntry = value;
    }

    public string SapObjectType
    {
        // Enum.Parse is case-sensitive here and throws when the query value names no
        // SapObjectTypeEnum member.
        set => ViewModel.SapObjectType = Enum.Parse<SapObjectTypeEnum>(value);
    }

    public override void OnKeyHandled(string key)
    {
        Application.Current.Dispatcher.Dispatch(async () =>
        {
            // Saving is awaited before the base key handling runs.
            if (key == "Enter")
                await ViewModel.Save();

            base.OnKeyHandled(key);
        });
    }

    private void OnSelectedTabIndexChanged(object sender, Microsoft.Maui.Controls.SelectedPositionChangedEventArgs e)
    {
        if (TabHostButton == null)
            return;

        Application.Current.Dispatcher.Dispatch(async () =>
        {
            await ViewModel.OnTabChanged(e.SelectedPosition);
        });
    }

    private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (e.CurrentSelection == null || e.CurrentSelection.Count == 0)
            return;

        var view = (CollectionView)sender;

        Application.Current.Dispatcher.Dispatch(async () =>
        {
            // A selection that is not an OrderItemExtDto reaches ButtonPressed as null.
            var item = e.CurrentSelection[0] as OrderItemExtDto;
            await ViewModel.ButtonPressed(item);
        });

        // Clearing the selection lets the same row be tapped again; the resulting empty-selection
        // event is ignored by the check above.
        view.SelectedItem = null;
    }
}
