using PrineVia.Global.Models;
using TelneRel.Core.Models.Page;
using Logistics.Controls;
using Logistics.Models.Contract;
using Logistics.Models.Maintenance;
using Logistics.Pages.MaintenanceModule;
using Logistics.PageViewModels;
using Logistics.Services.GlobalData;
using Logistics.Services.Mam.Common;

namespace Logistics.Pages.StockInfo;


[QueryProperty(nameof(Code), "code")]
public partial class StockInfoItemDetailPage : BaseContentPage<StockInfoItemDetailPageModel>
{
    public StockInfoItemDetailPage()
    {
      InitializeComponent();
    }
}
