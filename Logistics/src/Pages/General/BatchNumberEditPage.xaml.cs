using System;
using PrineVia.Core;
using Logistics.Controls;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Logistics.Pages.General;

/// <summary>
/// A page that allows the user to edit the details of a batch number.
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)]
[QueryProperty("Code", "code")]
[QueryProperty("ItemCode", "itemcode")]
[QueryProperty("PosNumber", "pos")]
[QueryProperty("DocEntry", "docEntry")]
[QueryProperty("SapObjectType", "objType")]
[QueryProperty("DraftPosNumber", "draftPosNumber")]
[QueryProperty("DraftEntry", "draftEntry")]
[QueryProperty("LineNum", "lineNum")]
[QueryProperty("BinLocation", "binLocation")]
[QueryProperty("Quantity", "qty")]
[QueryProperty("Warehouse", "warehouse")]
[QueryProperty("ItemBarcode", "itemBarcode")]
[QueryProperty("IsReturn", "isReturn")]
[QueryProperty("MeasureUnitCode", "measureUnitCode")]
public partial class BatchNumberEditPage : BaseContentPage<BatchNumberEditPageModel>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="BatchNumberEditPage"/> class.
    /// </summary>
    /// <param name="vm">The view model for this page.</param>
    public BatchNumberEditPage(BatchNumberEditPageModel vm)
        : base(vm)
    {
        this.InitializeComponent();
    }

    #region QueryProperties

    /// <summary>
    /// Sets the barcode code for the batch number.
    /// </summary>
    public string Code
    {
        set
        {
            this.ViewModel.Code = value;
        }
    }

    /// <summary>
    /// Sets the item code for the batch number.
    /// </summary>
    public string ItemCode
    {
        set
        {
            this.ViewModel.ItemCode = value;
        }
    }

    /// <summary>
    /// Sets the document entry for the batch number.
    /// </summary>
    public string DocEntry
    {
        set
        {
            if (value != null)
            {
                this.ViewModel.DocEntry = int.Parse(value);
            }
        }
    }

    /// <summary>
    /// Sets the SAP object type for the batch number.
    /// </summary>
    public string SapObjectType
    {
        set
        {
            if (value != null)
            {
                this.ViewModel.SapObjectType = Enum.Parse<SapObjectTypeEnum>(value);
            }
        }
    }

    /// <summary>
    /// Sets the position number for the batch number.
    /// </summary>
    public string PosNumber
    {
        set
        {
            if (value != null)
            {
                this.ViewModel.PosNumber = int.Parse(value);
            }
        }
    }

    /// <summary>
    /// Sets the draft position number for the batch number.
    /// </summary>
    public string DraftPosNumber
    {
        set
        {
            if (value != null)
            {
                this.ViewModel.DraftPosNumber = int.Parse(value);
            }
        }
    }

    /// <summary>
    /// Sets the draft entry for the batch number.
    /// </summary>
    public string DraftEntry
    {
        set
        {
            if (value != null)
            {
                this.ViewModel.DraftEntry = int.Parse(value);
            }
        }
    }

    /// <summary>
    /// Sets the line number for the batch number.
    /// </summary>
    public string LineNum
    {
        set
        {
            if (value != null)
            {
                this.ViewModel.LineNum = int.Parse(value);
            }
        }
    }

    /// <summary>
    /// Sets the bin location for the batch number.
    /// </summary>
    public string BinLocation
    {
        set
        {
            if (value != null)
            {
                this.ViewModel.BinLocation = int.Parse(value);
            }
        }
    }

    /// <summary>
    /// Sets the quantity for the batch number.
    /// </summary>
    public string Quantity
    {
        set
        {
            if (value != null)
            {
                this.ViewModel.Quantity = double.Parse(value);
            }
        }
    }

    /// <summary>
    /// Sets the warehouse for the batch number.
    /// </summary>
    public string Warehouse
    {
        set
        {
            this.ViewModel.Warehouse = value;
        }
    }

    /// <summary>
    /// Sets the item barcode for the batch number.
    /// </summary>
    public string ItemBarcode
    {
        set
        {
            if (value != null)
            {
                this.ViewModel.ItemBarcode = value;
            }
        }
    }

    /// <summary>
    /// Sets a value indicating whether this is a return for the batch number.
    /// </summary>
    public bool IsReturn
    {
        set
        {
            this.ViewModel.IsReturn = value;
        }
    }

    /// <summary>
    /// Sets the measure unit code for the batch number.
    /// </summary>
    public string MeasureUnitCode
    {
        set
        {
            this.ViewModel.MeasureUnitCode = value;
        }
    }
    #endregion
}
