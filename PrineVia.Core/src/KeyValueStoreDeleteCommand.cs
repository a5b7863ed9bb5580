/*
 * Addresses one key-value entry for deletion, either by its Id or by its Group and Key pair.
 */
namespace PrineVia.Core;
public class KeyValueStoreDeleteCommand : CommandBase
{
    public const string Route = "api/KeyValueStore/Delete";
    public override string ApiRoute => Route;
    /// <summary>
    /// Sets only Id; Group and Key stay null.
    /// </summary>
    public static KeyValueStoreDeleteCommand Create(string id)
        => new KeyValueStoreDeleteCommand()
        {
            Id = id,
        };
    /// <summary>
    /// Sets Group and Key and leaves Id null.
    /// </summary>
    public static KeyValueStoreDeleteCommand Create(string group, string key)
        => new KeyValueStoreDeleteCommand()
        {
            Group = group,
            Key = key,
        };
    public string Id { get; set; }
    public string Group { get; set; }
    public string Key { get; set; }
}
