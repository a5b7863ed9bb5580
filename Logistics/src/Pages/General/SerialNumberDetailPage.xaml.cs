/*
 * Receives navigation query parameters for a serial-number detail screen and hands each one to the
 * page's view model. Each query key is bound by an attribute to a write-only property whose setter
 * forwards the value. The string-typed setters parse the value into a number or an enum member
 * first. The view model is injected through the constructor, so it is in place before navigation
 * applies the query values.
 */
using Logistics.Controls;

namespace Logistics.Pages.General;

[QueryProperty(nameof(ItemCode), "itemcode")]
[QueryProperty(nameof(Code), "code")]
[QueryProperty(nameof(Removeable), "removeable")]
[QueryProperty(nameof(PosNumber), "pos")]
[QueryProperty(nameof(DocEntry), "docEntry")]
[QueryProperty(nameof(SapObjectType), "objType")]
[QueryProperty(nameof(DraftPosNumber), "draftPosNumber")]
[QueryProperty(nameof(DraftEntry), "draftEntry")]
[QueryProperty(nameof(LineNum), "lineNum")]
[QueryProperty(nameof(PicklistEntry), "picklistEntry")]
[QueryProperty(nameof(PackageNum), "packageNum")]
[QueryProperty(nameof(IsReturn), "isReturn")]
public partial class SerialNumberDetailPage : BaseContentPage<SerialNumberDetailPageModel>
{
    public SerialNumberDetailPage(SerialNumberDetailPageModel vm) : base(vm)
    {
        InitializeComponent();
    }

    public string ItemCode
    {
        set 
        {
            ViewModel.ItemCode = value;
        }
    }

    public string Code
    {
        set 
        {
            ViewModel.Code = value;
        }
    }

    public bool Removeable
    {
        set
        {
            ViewModel.Removeable = value;
        }
    }

    public string DocEntry
    {
        set 
        {
            // A missing key arrives as null and is skipped, leaving the view model's DocEntry at
            // whatever value it already had. A non-numeric value such as "12a" makes int.Parse
            // throw FormatException.
            if (value != null)
            {
                ViewModel.DocEntry = int.Parse(value);
            }
        }
    }

    public string SapObjectType
    {
        set 
        {
            if (value != null)
            {
                // Enum.Parse matches a member name case-sensitively or accepts a numeric string,
                // and throws ArgumentException for any other text.
                ViewModel.SapObjectType = Enum.Parse<PrineVia.Core.SapObjectTypeEnum>(value);
            }
        }
    }

    public string PosNumber
    {
        set 
        {
            if (value != null)
            {
                // Parsed the same way as DocEntry: null is skipped, and any other text must be a
                // valid int.
                ViewModel.PosNumber = int.Parse(value);
            }
        }
    }

    public string DraftPosNumber
    {
        set
        {
            if (value != null)
            {
                ViewModel.DraftPosNumber = int.Parse(value);
            }
        }
    }

    public string DraftEntry
    {
        set
        {
            if (value != null)
            {
                ViewModel.DraftEntry = int.Parse(value);
            }
        }
    }

    public string LineNum
    {
        set
        {
            if (value != null)
            {
                ViewModel.LineNum = int.Parse(value);
            }
        }
    }

    public string PicklistEntry
    {
        set
        {
            if (value != null)
            {
                ViewModel.PicklistEntry = int.Parse(value);
            }
        }
    }

    public string PackageNum
    {
        set
        {
            if (value != null)
            {
                ViewModel.PackageNum = int.Parse(value);
            }
        }
    }

    public bool IsReturn
    {
        set
        {
            ViewModel.IsReturn = value;
        }
    }
}
