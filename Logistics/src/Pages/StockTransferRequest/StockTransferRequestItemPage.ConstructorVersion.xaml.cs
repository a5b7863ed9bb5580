/*
 * Shell navigation copies the query keys docEntry, lineNum and selection into the page properties
 * of those names, and the constructor hands the view model to the base page.
 */
using Logistics.Controls;
using Logistics.Mobile.DI;
namespace Logistics.Pages.StockTransferRequest;

[XamlCompilation(XamlCompilationOptions.Compile)]
[QueryProperty(nameof(DocEntry), "docEntry")]
[QueryProperty(nameof(LineNum), "lineNum")]
[QueryProperty(nameof(Selection), "selection")]
public partial class StockTransferRequestItemPage : BaseContentPage<StockTransferRequestItemPageModel>
{
    public StockTransferRequestItemPage(StockTransferRequestItemPageModel viewModel) : base(viewModel)
    {
        // Builds the page's compiled XAML layout.
        InitializeComponent();
    }
}
