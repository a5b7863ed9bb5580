/*
 * Request for adding an item line to a service call. Its route ends in OrderLineAdd like the order
 * requests, and Create takes docEntry last, after the call id, item code and quantity.
 */
namespace PrineVia.Core;

public class ServiceCallLineAddCommand : CommandBase
{
    public const string Route = "api/ServiceCall/OrderLineAdd";
    public override string ApiRoute => Route;

    public int DocEntry { get; set; }
    public int CallId { get; set; }
    public string ItemCode { get; set; }
    public double Quantity { get; set; }

    public static ServiceCallLineAddCommand Create(int callId, string itemCode, double quantity, int docEntry) =>
        new()
        {
            CallId = callId,
            ItemCode = itemCode,
            Quantity = quantity,
            DocEntry = docEntry
        };
}
