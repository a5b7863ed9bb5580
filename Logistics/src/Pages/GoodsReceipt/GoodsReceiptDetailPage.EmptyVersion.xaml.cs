namespace Logistics.Pages.GoodsReceipt;

using CommunityToolkit.Maui.Views;
using Core.Functions;
using Core.Functions.Default;
using Core.Models;
using Epos;
using Extensions;
using Helpers;
using Localization;
using Model;
using Logistics.Controls;
using Logistics.Pages.Base;
using Microsoft.Maui.Controls.Xaml;
using Models.Database;
using Syncfusion.Maui.Toolkit.EffectsView;
using View;

/// <summary>
/// Egy tételt mutat meg, ahol mennyiséget lehet bevinni
/// Lista/kézi rögzítés lista alapján megoldható
/// Ha lista nélküli, akkor van egy kereső, ami megmondja, hogy létezik a tétel
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)]
[QueryProperty(nameof(DocEntry), "docEntry")]
[QueryProperty(nameof(SapObjectType), "objType")]
[QueryProperty(nameof(ItemCode), "itemcode")]
[QueryProperty(nameof(PosNumber), "pos")]
[QueryProperty(nameof(CountMode), "countMode")]
[QueryProperty(nameof(BinAbs), "binAbs")]
[QueryProperty(nameof(DraftPosNumber), "draftPosNumber")]
[QueryProperty(nameof(DraftEntry), "draftEntry")]
[QueryProperty(nameof(RawBarcode), "rawBarcode")]
[QueryProperty(nameof(Selection), "selection")]
public partial class GoodsReceiptDetailPage : Logistics.Controls.BaseContentPage<GoodsReceiptDetailPageModel>
{
}
