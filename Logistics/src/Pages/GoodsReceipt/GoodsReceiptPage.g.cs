#nullable disable

namespace Logistics.Pages.GoodsReceipt
{
    [global::Microsoft.Maui.Controls.Xaml.XamlCompilation(global::Microsoft.Maui.Controls.Xaml.XamlCompilationOptions.Compile)]
    [global::Microsoft.Maui.Controls.QueryProperty("DocEntry", "docEntry")]
    [global::Microsoft.Maui.Controls.QueryProperty("SapObjectType", "objType")]
    public partial class GoodsReceiptPage : global::Logistics.Controls.BaseContentPage<global::Logistics.Pages.GoodsReceipt.GoodsReceiptPageModel>
    {
    }
}
