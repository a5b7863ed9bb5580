using Logistics.Controls;

namespace Logistics.Pages.StockInfo;

[QueryProperty(nameof(Code), "code")]
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class StockInfoItemDetailPage : BaseContentPage<StockInfoItemDetailPageModel>
{
}
