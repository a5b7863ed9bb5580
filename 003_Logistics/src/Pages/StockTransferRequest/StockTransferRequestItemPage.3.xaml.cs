using Logistics.Controls;
using Logistics.ViewData;

namespace Logistics.Pages.StockTransferRequest;

[QueryProperty(nameof(DocEntry), "docEntry")]
[QueryProperty(nameof(LineNum), "lineNum")]
[QueryProperty(nameof(Selection), "selection")]
public partial class StockTransferRequestItemPage : BaseContentPage<StockTransferRequestItemPageModel>
{
}
