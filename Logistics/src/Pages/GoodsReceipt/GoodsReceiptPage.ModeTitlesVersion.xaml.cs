using Logistics.Controls;
using Logistics.Enums;
using Logistics.Localization;
using Logistics.Models;
using Logistics.Settings;
using Logistics.Utilities;
using Microsoft.Extensions.DependencyInjection;

namespace Logistics.Pages.GoodsReceipt;

[QueryProperty(nameof(DocEntry), "docEntry")]
[QueryProperty(nameof(SapObjectType), "objType")]
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class GoodsReceiptPage : BaseContentPage<GoodsReceiptPageModel>
{
	public GoodsReceiptPage()
	{
		SapObjectTypeGoodsReceiptPo = Constants.SapObjectTypeGoodsReceiptPo;
        NewModeTitleText = "_createTitle".Translate();
        ReadOnlyModeTitleText = "_viewTitle".Translate();
        UpdateModeTitleText = "_updateTitle".Translate();
		InitializeComponent();

#if !TABLET
		topToolbar.SetInvisible();
#endif
    }

	public new string DocEntry
	{
		set => Task.Run(() => BindingContext.SetSapDocumentNumberAsync(value));
	}

	public new string SapObjectType
	{
		set => BindingContext.SapObjectType = int.Parse(value);
	}
}
