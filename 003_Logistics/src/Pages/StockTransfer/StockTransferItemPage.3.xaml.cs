using CommunityToolkit.Maui.Views;
using Logistics.Controls;
using Logistics.ViewModels.StockTransfer;

namespace Logistics.Pages.StockTransfer;

[XamlCompilation(XamlCompilationOptions.Compile)]
[QueryProperty(nameof(DocEntry), "docEntry")]
[QueryProperty(nameof(LineNum), "lineNum")]
[QueryProperty(nameof(Selection), "selection")]
public partial class StockTransferItemPage : BaseContentPage<StockTransferItemPageModel>
{
}
