/*
 * Describes an article with its descriptions, units and two yes/no flags that arrive as text.
 */
namespace PrineVia.Core.Dtos;

public class ItemDmsDto
{
    public string ArticleCode { get; set; }

    public string Description1 { get; set; }

    public string Description2 { get; set; }

    /// <summary>
    /// Both Text properties can only be read inside the class; HasCharges and HasSerialId compare
    /// them case-sensitively with "Y", and any other value, null included, gives false.
    /// </summary>
    public string HasChargesText { private get; set; }

    public bool HasCharges
    {
        get
        {
            return HasChargesText == "Y";
        }
    }

    public string HasSerialIdText { private get; set; }

    public bool HasSerialId
    {
        get
        {
            return HasSerialIdText == "Y";
        }
    }

    public string OrderUnit { get; set; }

    public string OrderPriceUnit { get; set; }

    public string PriceUnit { get; set; }

    public string StockKeepingUnit { get; set; }
}
