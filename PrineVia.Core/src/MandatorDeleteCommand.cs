/*
 * Names a mandator by Id for deletion; Create sets only that Id.
 */
namespace PrineVia.Core;
public class MandatorDeleteCommand : CommandBase
{
    public const string Route = "api/Mandator/Delete";
    public override string ApiRoute => Route;
    public static MandatorDeleteCommand Create(string id)
        => new MandatorDeleteCommand()
        {
            Id = id,
        };
    public string Id { get; set; }
}
