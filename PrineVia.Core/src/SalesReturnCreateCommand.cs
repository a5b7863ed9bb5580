/*
 * Request for creating a sales return for a business partner, with commission text, a comment and
 * a list of item lines.
 */
namespace PrineVia.Core;

public class SalesReturnCreateCommand : CommandBase
{
    public const string Route = "api/SalesReturn/Create";
    public override string ApiRoute => Route;

    public string CardCode { get; set; }
    public string Commission { get; set; }
    public string Comment { get; set; }
    public List<SalesReturnItemDto> Items { get; set; } = new();
    /// <summary>
    /// Create does not set Longitude or Latitude, so both stay 0 unless they are assigned
    /// afterwards.
    /// </summary>
    public double Longitude { get; set; }
    public double Latitude { get; set; }

    /// <summary>
    /// The items argument replaces the empty default list, so passing null leaves Items null.
    /// </summary>
    public static SalesReturnCreateCommand Create(string cardCode, string commission, string comment, List<SalesReturnItemDto> items) =>
        new()
        {
            CardCode = cardCode,
            Commission = commission,
            Comment = comment,
            Items = items
        };
}
