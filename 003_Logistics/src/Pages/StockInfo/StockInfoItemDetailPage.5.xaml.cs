using Logistics.Controls;
using Microsoft.Extensions.Configuration;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using OnScreenSizeMarkup.Maui;
using Application = Microsoft.Maui.Controls.Application;
using Button = Microsoft.Maui.Controls.Button;
using Grid = Microsoft.Maui.Controls.Grid;

namespace Logistics.Pages.StockInfo;

[XamlCompilation(XamlCompilationOptions.Compile)]
[QueryProperty(nameof(Code), "code")]
public partial class StockInfoItemDetailPage
    : BaseContentPage<StockInfoItemDetailPageModel>
{
    private sealed class DetailHolder
    {
    }
}
