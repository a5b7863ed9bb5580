/*
 * Copies the navigation query parameters for a serial number editing page into its view model,
 * converting text to integers or an enum where the view model needs them. The properties are
 * write-only, so the page keeps no state of its own. The numeric, enum and barcode setters skip
 * null values and leave the view model's current value in place.
 */
using PrineVia.Core;
using Logistics.Controls;

namespace Logistics.Pages.General;

[XamlCompilation(XamlCompilationOptions.Compile)]
[QueryProperty(nameof(Code),"code")]
[QueryProperty(nameof(ItemCode),"itemcode")]
[QueryProperty(nameof(PosNumber),"pos")]
[QueryProperty(nameof(DocEntry),"docEntry")]
[QueryProperty(nameof(SapObjectType),"objType")]
[QueryProperty(nameof(DraftPosNumber),"draftPosNumber")]
[QueryProperty(nameof(DraftEntry),"draftEntry")]
[QueryProperty(nameof(LineNum),"lineNum")]
[QueryProperty(nameof(BinLocation),"binLocation")]
[QueryProperty(nameof(Warehouse),"warehouse")]
[QueryProperty(nameof(ItemBarcode),"itemBarcode")]
[QueryProperty(nameof(IsReturn),"isReturn")]
[QueryProperty(nameof(MeasureUnitCode),"measureUnitCode")]
public partial class SerialNumberEditPage : BaseContentPage<SerialNumberEditPageModel>
{
	public SerialNumberEditPage(SerialNumberEditPageModel vm) : base(vm)
	{
		InitializeComponent();
	}
	
	public string Code
	{
		// Unlike the numeric parameters, a null value here is passed through to the view model
		// unchanged.
		set => ViewModel.Code = value;
	}
	
	public string ItemCode
	{
		set => ViewModel.ItemCode = value;
	}
	
	public string DocEntry
	{
		set
		{
			// int.Parse throws FormatException for text such as "12a", so the query value must be
			// a plain integer string like "12".
			if (value != null)
				ViewModel.DocEntry = int.Parse(value);
		}
	}
	
	public string SapObjectType
	{
		set
		{
			// Enum.Parse matches member names case-sensitively and also accepts numeric strings;
			// an unknown name throws ArgumentException.
			if (value != null)
				ViewModel.SapObjectType = Enum.Parse<SapObjectTypeEnum>(value);
		}
	}
	
	public string PosNumber
	{
		set
		{
			if (value != null)
				ViewModel.PosNumber = int.Parse(value);
		}
	}
	
	public string DraftPosNumber
	{
		set
		{
			if (value != null)
				ViewModel.DraftPosNumber = int.Parse(value);
		}
	}
	
	public string DraftEntry
	{
		set
		{
			if (value != null)
				ViewModel.DraftEntry = int.Parse(value);
		}
	}
	
	public string LineNum
	{
		set
		{
			if (value != null)
				ViewModel.LineNum = int.Parse(value);
		}
	}
	
	public string BinLocation
	{
		set
		{
			if (value != null)
				ViewModel.BinLocation = int.Parse(value);
		}
	}
	
	public string Warehouse
	{
		set => ViewModel.Warehouse = value;
	}
	
	public string ItemBarcode
	{
		set
		{
			if (value != null)
				ViewModel.ItemBarcode = value;
		}
	}
	
	public bool IsReturn
	{
		set => ViewModel.IsReturn = value;
	}
	
	public string MeasureUnitCode
	{
		set => ViewModel.MeasureUnitCode = value;
	}
}
