/*
 * Sends a mandator Id with new Name and BaseFolder values; Create sets all three as given, with no
 * GUID fallback for an empty id.
 */
namespace PrineVia.Core;
public class MandatorUpdateCommand : CommandBase
{
    public const string Route = "api/Mandator/Update";
    public override string ApiRoute => Route;
    public static MandatorUpdateCommand Create(string id, string name, string baseFolder)
        => new MandatorUpdateCommand()
        {
            Id = id,
            Name = name,
            BaseFolder = baseFolder,
        };
    public string Id { get; set; }
    public string Name { get; set; }
    public string BaseFolder { get; set; }
}
