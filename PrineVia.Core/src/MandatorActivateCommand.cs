/*
 * Names a mandator by Id for activation; Create sets only that Id.
 */
namespace PrineVia.Core;
public class MandatorActivateCommand : CommandBase
{
    public const string Route = "api/Mandator/Activate";
    public override string ApiRoute => Route;
    public static MandatorActivateCommand Create(string id)
        => new MandatorActivateCommand()
        {
            Id = id,
        };
    public string Id { get; set; }
}
