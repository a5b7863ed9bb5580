/*
 * Requests a packlist for the given PacklistId; Create sets only that one field.
 */
namespace PrineVia.Core;
public class PacklistCreateCommand : CommandBase
{
    public const string Route = "api/Packlist/Create";
    public override string ApiRoute => Route;
    public string PacklistId { get; set; }
    public static PacklistCreateCommand Create(string packlistId)
        => new PacklistCreateCommand()
        {
            PacklistId = packlistId,
        };
}
