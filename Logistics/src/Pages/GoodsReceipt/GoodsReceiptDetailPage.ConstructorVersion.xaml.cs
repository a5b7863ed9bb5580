/*
 * Defines the goods receipt detail page with compiled XAML. Shell navigation sets its properties
 * from query keys such as docEntry, itemcode and pos. Its page model arrives through the
 * constructor and goes to the shared base page.
 */
using Logistics.Controls;
using Logistics.Helpers;
using Service.GoodsReceipt;
using Logistics.Services.Background;
using Microsoft.Maui.Controls.Xaml;

namespace Logistics.Pages.GoodsReceipt;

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
public partial class GoodsReceiptDetailPage : BaseContentPage<GoodsReceiptDetailPageModel>
{
    /// <summary>
    /// The model is handed to the base page before the view is built.
    /// </summary>
    public GoodsReceiptDetailPage(GoodsReceiptDetailPageModel model) : base(model)
    {
        // Builds the XAML-declared controls; named elements are unavailable before this call.
        InitializeComponent();
    }
}
