/*
 * Code-behind for a delivery request line page. Shell navigation fills the docEntry, lineNum and
 * selection query parameters. Two buttons step the quantity entry up or down by one, and do
 * nothing while the field is read-only.
 */
using Logistics.Controls;
using Logistics.Values;

namespace Logistics.Pages.StockTransfer;

[XamlCompilation(XamlCompilationOptions.Compile)]
[QueryProperty(nameof(DocEntry), "docEntry")]
[QueryProperty(nameof(LineNum), "lineNum")]
[QueryProperty(nameof(Selection), "selection")]
public partial class StockTransferDeliveryRequestItemPage : BaseContentPage<StockTransferDeliveryRequestItemPageModel>
{
    public StockTransferDeliveryRequestItemPage()
	{
		InitializeComponent();
	}

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
    }

    protected override void OnNavigatedFrom(NavigatedFromEventArgs args)
    {
        base.OnNavigatedFrom(args);
    }

    private async void OnIncrement_Clicked(object sender, EventArgs e)
    {
        if (fldQty.IsReadOnly)
            return;

        // If the text is empty or cannot be parsed, quantity stays 0, so the first tap shows 1.
        // Group separators are accepted when parsing, so "1,234.5" reads back as 1234.5 and
        // becomes "1,235.5".
        decimal.TryParse(fldQty.Text, out var quantity);
        fldQty.Text = (quantity + 1).ToString("#,0.##");
    }

    private async void OnDecrement_Clicked(object sender, EventArgs e)
    {
        if (fldQty.IsReadOnly)
            return;

        decimal.TryParse(fldQty.Text, out var quantity);
        fldQty.Text = (quantity - 1).ToString("#,0.##");
    }
}
