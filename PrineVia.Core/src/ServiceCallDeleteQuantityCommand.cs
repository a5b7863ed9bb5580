/*
 * Request for deleting a line quantity on a service call, identified by call id, line position and
 * document entry. Create takes docEntry as its last parameter.
 */
namespace PrineVia.Core;

public class ServiceCallDeleteQuantityCommand : CommandBase
{
    public const string Route = "api/ServiceCall/DeleteQuantity";
    public override string ApiRoute => Route;

    public int DocEntry { get; set; }
    public int CallId { get; set; }
    public int PosNumber { get; set; } = -1;

    public static ServiceCallDeleteQuantityCommand Create(int callId, int posNumber, int docEntry) =>
        new()
        {
            CallId = callId,
            PosNumber = posNumber,
            DocEntry = docEntry
        };
}
