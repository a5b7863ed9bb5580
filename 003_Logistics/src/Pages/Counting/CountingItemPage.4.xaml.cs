using CommunityToolkit.Maui.Behaviors;
using Logistics.Controls;
using Logistics.Login;
using Logistics.Models.Counting;
using Logistics.Pages.Inventory;
using Logistics.Pages.Popups;
using Microsoft.Extensions.Logging;
using UraniumUI.Icons.FontAwesome;
using Logistics.Models;
using Logistics.Models.LogisticsBoard;
using banditoth.MAUI.Multilanguage;
using Logistics.Resources.Lang;
using Logistics.Extensions;

namespace Logistics.Pages.Counting;

[QueryProperty(nameof(DocEntry), "docEntry")]
[QueryProperty(nameof(LineNum), "lineNum")]
[QueryProperty(nameof(Mode), "mode")]
[QueryProperty(nameof(ItemBarcode), "itemBarcode")]
[QueryProperty(nameof(Selection), "selection")]

public partial class CountingItemPage : BaseContentPage<CountingItemPageModel>
{
}
