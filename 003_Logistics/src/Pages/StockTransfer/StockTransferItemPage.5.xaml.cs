using Logistics.HandHeld_Ums;
using Logistics.Pages;
using Logistics.Models;
using Logistics.Controls;
using OnScreenSizeMarkup.Maui.Utils;
using Logistics.LanguageResources;

namespace Logistics.Pages.StockTransfer;

[QueryProperty(nameof(DocEntry), "docEntry")]
[QueryProperty(nameof(LineNum), "lineNum")]
[QueryProperty(nameof(Selection), "selection")]
public partial class StockTransferItemPage : BaseContentPage<StockTransferItemPageModel>
{
}
