/*
 * Builds a new mandator from an Id, an active flag, a name and a base folder.
 */
using System;
namespace PrineVia.Core;
public class MandatorCreateCommand : CommandBase
{
    public const string Route = "api/Mandator/Create";
    public override string ApiRoute => Route;
    /// <summary>
    /// A null or empty id becomes a fresh GUID string, so Create("", true, "A", "x") gets a new Id
    /// while Create("m1", ...) keeps "m1".
    /// </summary>
    public static MandatorCreateCommand Create(string id, bool active, string name, string baseFolder)
        => new MandatorCreateCommand()
        {
            Id = string.IsNullOrEmpty(id) ? Guid.NewGuid().ToString() : id,
            Active = active,
            Name = name,
            BaseFolder = baseFolder,
        };
    public string Id { get; set; }
    /// <summary>
    /// True only for instances made with new; Create always takes active from its argument.
    /// </summary>
    public bool Active { get; set; } = true;
    public string Name { get; set; }
    public string BaseFolder { get; set; }
}
