/*
 * Request for changing the quantity on a service call line, identified by call id, document entry
 * and line position.
 */
namespace PrineVia.Core;

public class ServiceCallAdjustQuantityCommand : CommandBase
{
    public const string Route = "api/ServiceCall/AdjustQuantity";
    public override string ApiRoute => Route;

    public int DocEntry { get; set; }
    public int CallId { get; set; }
    public int PosNumber { get; set; } = -1;
    public double Quantity { get; set; }

    /// <summary>
    /// The parameter order (callId, posNumber, quantity, docEntry) differs from the property order,
    /// with docEntry last, so positional calls must follow it.
    /// </summary>
    public static ServiceCallAdjustQuantityCommand Create(int callId, int posNumber, double quantity, int docEntry) =>
        new()
        {
            CallId = callId,
            PosNumber = posNumber,
            Quantity = quantity,
            DocEntry = docEntry
        
        };
}
