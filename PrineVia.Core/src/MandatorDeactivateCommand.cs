/*
 * Names a mandator by Id for deactivation; Create sets only that Id, which stays null otherwise.
 */
namespace PrineVia.Core;
public class MandatorDeactivateCommand : CommandBase
{
    public const string Route = "api/Mandator/Deactivate";
    public override string ApiRoute => Route;
    public static MandatorDeactivateCommand Create(string id)
        => new MandatorDeactivateCommand()
        {
            Id = id,
        };
    public string Id { get; set; }
}
