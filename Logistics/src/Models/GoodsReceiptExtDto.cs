/*
 * Holds the data shapes for goods receipts: a header for lists and a detail form with address,
 * transport and comments. The header builds a translated document label from its object type, and
 * the detail adds translated delivery text.
 */
using banditoth.MAUI.Multilanguage.Interfaces;
using PrineVia.Core;

namespace Logistics.Models;

public class GoodsReceiptExtDto(ITranslator translator) : BaseDtoExt(translator)
{
    public SapObjectTypeEnum ObjType { get; set; }
    public int DocEntry { get; set; }
    public int DocNum { get; set; }
    public DateTime DocDate { get; set; }
    public DateTime DocDueDate { get; set; }
    public string Reference { get; set; }
    public string CardCode { get; set; }
    public string CardName { get; set; }
    public double DocTotal { get; set; }
    public string PartialDelivery { get; set; }
    public int DraftEntry { get; set; }

    /// <summary>
    /// Only DocOfPurchaseOrder uses the "PurchaseOrder" key; every other object type is labelled
    /// "GoodsReceipt". For example, a purchase order with DocNum 7 gives "&lt;PurchaseOrder
    /// translation&gt; 7".
    /// </summary>
    public string DocType => $"{Translator.GetTranslation(ObjType == SapObjectTypeEnum.DocOfPurchaseOrder ? "PurchaseOrder" : "GoodsReceipt")} {DocNum}";
    public string Thumbnail => "ico_207_customer_engagement";
    /// <summary>
    /// Day.month.year, with no time part.
    /// </summary>
    public string DocDateFormatted => $"{DocDate:dd.MM.yyyy}";
}

public class GoodsReceiptDetailExtDto(ITranslator translator) : GoodsReceiptExtDto(translator)
{
    public string ShipToAdress { get; set; }
    public string TransportCode { get; set; }
    public string TransportName { get; set; }
    public string Comments { get; set; }

    /// <summary>
    /// Exposes ShipToAdress under a second name.
    /// </summary>
    public string Address => ShipToAdress;
    public string CardNameFormatted => $"{CardCode} - {CardName}";
    /// <summary>
    /// Only "Y" selects "PartialDelivery"; "N", null or any other value reads as a complete
    /// delivery.
    /// </summary>
    public string PartialDeliveryFormatted => Translator.GetTranslation(PartialDelivery == "Y" ? "PartialDelivery" : "CompleteDelivery");
}
