/*
 * Holds one item transaction row as observable properties and turns them into display strings: a
 * document label, an icon name chosen by transaction type, a date, a signed quantity and a price.
 * The formatted getters compute their text from the current property values on every read.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using PrineVia.Core;

namespace Logistics.Models;

/// <summary>
/// Extended DTO for item transaction with formatted display properties
/// </summary>
public partial class ItemTransactionExtDto(banditoth.MAUI.Multilanguage.Interfaces.ITranslator translator) : BaseDtoExt(translator)
{
    [ObservableProperty]
    public partial string DocTypeName { get; set; }
    
    [ObservableProperty]
    public partial string DocNum { get; set; }
    
    [ObservableProperty]
    public partial TrasactionTypeEnum TransactionType { get; set; }
    
    [ObservableProperty]
    public partial DateTime DocDate { get; set; }
    
    [ObservableProperty]
    public partial double InQty { get; set; }
    
    [ObservableProperty]
    public partial double OutQty { get; set; }
    
    [ObservableProperty]
    public partial double Price { get; set; }

    public string DocumentFormated
    {
        get => $"{DocTypeName} ({DocNum})";
    }

    public string Thumbnail
    {
        // Any transaction type other than the three listed maps to an empty icon name.
        get => TransactionType switch
        {
            TrasactionTypeEnum.ItemReceipt => "ico_207_customer_engagement",
            TrasactionTypeEnum.ItemDispatch => "ico_206_production",
            TrasactionTypeEnum.StockMovment => "ico_205_warehouse_inout",
            _ => string.Empty
        };
    }

    public string DateFormated  
    {
        // Gives a two-digit day, a two-digit month and a four-digit year, joined by dots.
        get => $"{DocDate.Day:00}.{DocDate.Month:00}.{DocDate.Year:0000}";
    }

    public string QuantityFormated
    {
        // A positive OutQty wins and InQty is then ignored, so OutQty 2.5 shows as "-2.5". The
        // 0.### pattern keeps up to three decimals and drops trailing zeros.
        get => OutQty > 0 ? $"-{OutQty:0.###}" : $"{InQty:0.###}";
    }

    public string PriceFormated
    {
        // Rounds the price to two decimal places.
        get => $"{Price:0.#0}";
    }

    public override string ToString()
    {
        // Joins the document label and the signed quantity, so an outgoing row ends in a minus
        // sign.
        return $"{DocumentFormated} - {QuantityFormated}";
    }
}
