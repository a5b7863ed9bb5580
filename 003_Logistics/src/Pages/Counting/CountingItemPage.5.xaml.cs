using CommunityToolkit.Maui.Converters;
using Logistics.Controls;
using Logistics.Converters;
using Logistics.Helpers;
using UraniumUI.Dialogs.MopupsPages;
using UraniumUI.Pages;

namespace Logistics.Pages.Counting;

[XamlCompilation(XamlCompilationOptions.Compile)]
[QueryProperty(nameof(DocEntry), "docEntry")]
[QueryProperty(nameof(LineNum), "lineNum")]
[QueryProperty(nameof(Mode), "mode")]
[QueryProperty(nameof(ItemBarcode), "itemBarcode")]
[QueryProperty(nameof(Selection), "selection")]
public partial class CountingItemPage : BaseContentPage<CountingItemPageModel>
{
}
