/*
 * Writes a value under a group and key, with an optional lifetime given as a TimeSpan.
 */
using System;
namespace PrineVia.Core;
public class KeyValueStoreUpsertCommand : CommandBase
{
    public const string Route = "api/KeyValueStore/Upsert";
    public override string ApiRoute => Route;
    public static KeyValueStoreUpsertCommand Create(string group, string key, string value)
        => new KeyValueStoreUpsertCommand()
        {
            Group = group,
            Key = key,
            Value = value,
        };
    /// <summary>
    /// The only overload that sets Expired; the three-argument one leaves it at its default.
    /// </summary>
    public static KeyValueStoreUpsertCommand Create(string group, string key, string value, TimeSpan expired)
        => new KeyValueStoreUpsertCommand()
        {
            Group = group,
            Key = key,
            Value = value,
            Expired = expired,
        };
    public string Group { get; set; }
    public string Key { get; set; }
    public string Value { get; set; }
    /// <summary>
    /// Each new instance draws its own GUID string here, because neither Create overload assigns
    /// Id.
    /// </summary>
    public string Id { get; set; } = Guid.NewGuid().ToString();
    /// <summary>
    /// Defaults to TimeSpan.MaxValue, which the three-argument Create keeps.
    /// </summary>
    public TimeSpan Expired { get; set; } = TimeSpan.MaxValue;
}
