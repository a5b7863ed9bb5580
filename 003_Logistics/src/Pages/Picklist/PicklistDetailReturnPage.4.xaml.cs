using Logistics.Controls;
using Logistics.Helpers;
using Logistics.Pages.Picklist;

namespace Logistics.Pages.Picklist;

[XamlCompilation(XamlCompilationOptions.Compile)]
[QueryProperty(nameof(DocEntry), "docEntry")]
[QueryProperty(nameof(SapObjectType), "objType")]
[QueryProperty(nameof(ItemCode), "itemcode")]
[QueryProperty(nameof(PosNumber), "pos")]
[QueryProperty(nameof(PickMode), "pickMode")]
[QueryProperty(nameof(RawBarcode), "rawBarcode")]
[QueryProperty(nameof(MeasureUnitCode), "measureUnitCode")]
[QueryProperty(nameof(PicklistEntry), "picklistEntry")]
[QueryProperty(nameof(Selection), "selection")]
public partial class PicklistDetailReturnPage : BaseContentPage<PicklistDetailReturnPageModel>
{
}
