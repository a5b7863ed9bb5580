/*
 * Request for creating a sales order from header fields, an expense list and item lines. The line
 * type OrderItemsLine is also reused by the stock transfer requests. The factory sets only the
 * partner, the comments and the lines, so every other header field stays null or empty unless it
 * is set directly. Nullable value types keep an unset date, code or amount distinct from zero.
 */
using PrineVia.Core;

namespace PrineVia.Core;

public class SalesOrderAddCommand : CommandBase
{
    public const string Route = "api/SalesOrder/SalesOrderAdd";
    public override string ApiRoute => Route;

    public string CardCode { get; set; }
    public string NumAtCard { get; set; }
    public DateTime? DocDueDate { get; set; }
    public int? TransportationCode { get; set; }
    public int? ExpenseCode { get; set; }
    public double? ExpenseAmount { get; set; }
    public string Comments { get; set; }
    public string WebshopID { get; set; }
    public int? ContactCode { get; set; }
    public string BillToAddressID { get; set; }
    public string ShipToAddressID { get; set; }
    /// <summary>
    /// Starts as an empty list rather than null, so a command built by Create still carries an
    /// expense list with no entries.
    /// </summary>
    public List<ExpensLine> Expenses { get; set; } = [];
    public List<OrderItemsLine> ItemLines { get; set; } = [];

    /// <summary>
    /// itemLines is assigned as given, so a null argument replaces the empty default list with
    /// null.
    /// </summary>
    public static SalesOrderAddCommand Create(
        string cardCode,
        string comments,
        List<OrderItemsLine> itemLines) =>
        new()
        {
            CardCode = cardCode,
            Comments = comments,
            ItemLines = itemLines
        };
}

public class ExpensLine
{
    public int Code { get; set; }
    public double Amount { get; set; }
}

public class OrderItemsLine
{
    public string ItemCode { get; set; }
    public double Quantity { get; set; }
    /// <summary>
    /// MeasureUnit and PosNumber both default to -1, while the bin location ids default to 0.
    /// Callers that never set these fields send those values.
    /// </summary>
    public int MeasureUnit { get; set; } = -1;
    public double DiscountPercent { get; set; }
    public double UnitPrice { get; set; }
    public int BinLocationFrom { get; set; }
    public string BinLocationFromName { get; set; }
    public int BinLocationTo { get; set; }
    public string BinLocationToName { get; set; }
    public int PosNumber { get; set; } = -1;
    public string SerialBatchNum { get; set; }
}
