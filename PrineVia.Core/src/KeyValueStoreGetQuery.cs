/*
 * Describes reading one key-value store entry by Id or by Group and Key. Create(id) sets only Id,
 * and Create(group, key) sets only Group and Key, so the untouched identifiers stay null; a single
 * string argument means an id here.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrineVia.Core
{
    public class KeyValueStoreGetQuery : QueryBase
    {
        public const string Route = "api/KeyValueStore/Get";
        public override string ApiRoute
        {
            get { return Route; }
        }

        public string Id { get; set; }
        public string Group { get; set; }
        public string Key { get; set; }

        public static KeyValueStoreGetQuery Create(string id)
        {
            return new KeyValueStoreGetQuery
            {
                Id = id
            };
        }

        public static KeyValueStoreGetQuery Create(string group, string key)
        {
            return new KeyValueStoreGetQuery
            {
                Group = group,
                Key = key
            };
        }
    }
}
