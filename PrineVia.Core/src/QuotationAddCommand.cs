/*
 * Request for creating a quotation for a business partner from a comment and a list of item lines.
 * Each line is an item code with a whole-number quantity.
 */
using PrineVia.Core;

namespace PrineVia.Core;

public class QuotationAddCommand : CommandBase
{
    public const string Route = "api/Quotation/QuotationAdd";
    public override string ApiRoute => Route;

    public string CardCode { get; set; }
    public string Comments { get; set; }
    public List<QuotationLine> ItemLines { get; set; } = [];
    /// <summary>
    /// Replaces the empty default list with the caller's list, so passing null leaves ItemLines
    /// null.
    /// </summary>
    public static QuotationAddCommand Create(
        string cardCode,
        string comments,
        List<QuotationLine> itemLines) =>
        new()
        {
            CardCode = cardCode,
            Comments = comments,
            ItemLines = itemLines
        };
}

public class QuotationLine
{
    public string ItemCode { get; set; }
    /// <summary>
    /// This quantity is an int, so fractional amounts cannot be expressed here, unlike the double
    /// quantities on the other line types.
    /// </summary>
    public int Quantity { get; set; }
}
