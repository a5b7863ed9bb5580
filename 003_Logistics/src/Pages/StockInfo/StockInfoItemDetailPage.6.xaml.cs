using Logistics.Controls;
using InputKit.Handlers;
using Logistics.Models.Outbound;

namespace Logistics.Pages.StockInfo;

[QueryProperty("Code", "code")]
public partial class StockInfoItemDetailPage : BaseContentPage<StockInfoItemDetailPageModel> {
}
