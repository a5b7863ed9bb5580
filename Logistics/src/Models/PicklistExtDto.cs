/*
 * Holds the pick documents: an order-like header whose label and icon depend on its object type,
 * and a detail form adding delivery, transport and comment fields. A separate, independent type
 * describes a whole picking list with its progress and pick date.
 */
using banditoth.MAUI.Multilanguage.Interfaces;
using PrineVia.Core;

namespace Logistics.Models;

public class PicklistExtDto(ITranslator translator) : BaseDtoExt(translator)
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
    public bool IsComplete { get; set; }
    public string Address2 { get; set; }
    public string ShipToCode { get; set; }
    public int DraftEntry { get; set; }

    /// <summary>
    /// ProductionOrders uses "ProductionOrder", StockTransferRequest uses "StockTransferEnquiry",
    /// and any other type falls back to "Order". The number follows after a space.
    /// </summary>
    public string DocType => $"{Translator.GetTranslation(ObjType switch
    {
        SapObjectTypeEnum.ProductionOrders => "ProductionOrder",
        SapObjectTypeEnum.StockTransferRequest => "StockTransferEnquiry",
        _ => "Order"
    })} {DocNum}";

    /// <summary>
    /// Picks the icon by the same three cases as DocType, with the truck icon as the fallback.
    /// </summary>
    public string Thumbnail => ObjType switch
    {
        SapObjectTypeEnum.ProductionOrders => "ico_206_production",
        SapObjectTypeEnum.StockTransferRequest => "ico_205_warehouse_inout",
        _ => "ico_212_cargotruck"
    };

    /// <summary>
    /// The date part of DocDueDate; the time is shown separately below.
    /// </summary>
    public string DocDueDateFormated => $"{DocDueDate:dd.MM.yyyy}";
    /// <summary>
    /// The 24-hour time of the same DocDueDate, e.g. "14:30".
    /// </summary>
    public string DocDueTimeFormated => $"{DocDueDate:HH:mm}";
}

public class PicklistDetailExtDto(ITranslator translator) : PicklistExtDto(translator)
{
    public string PartialDeliveryAllowed { get; set; }
    public int PicklistEntry { get; set; }
    public string Address { get; set; }
    public string TransportCode { get; set; }
    public string TransportName { get; set; }
    public string Comments { get; set; }
    public string OwnerName { get; set; }
    public int DefaultPackageType { get; set; }
    public string AdditionalComment { get; set; }
}

/// <summary>
/// Does not derive from PicklistExtDto; it only shares the base class.
/// </summary>
public class PickingListExtDto(ITranslator translator) : BaseDtoExt(translator)
{
    public int PicklistEntry { get; set; }
    public string Name { get; set; }
    public DateTime PickDate { get; set; }
    public double Progress { get; set; }

    /// <summary>
    /// The translated "OrderPickingList" label followed by the picklist entry number.
    /// </summary>
    public string DocType => $"{Translator.GetTranslation("OrderPickingList")} {PicklistEntry}";
    public string Thumbnail => "ico_212_cargotruck";
    public string PickDateFormated => $"{PickDate:dd.MM.yyyy}";
}
