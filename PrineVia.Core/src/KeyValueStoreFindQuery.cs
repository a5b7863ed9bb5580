/*
 * Describes a search in the key-value store by group alone or by group and key. The one-argument
 * Create leaves Key null and the two-argument overload fills both. Here a single string means a
 * group, not an id as in the Exists and Get queries.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrineVia.Core
{
    public class KeyValueStoreFindQuery : QueryBase
    {
        public const string Route = "api/KeyValueStore/Find";
        public override string ApiRoute
        {
            get { return Route; }
        }

        public string Group { get; set; }
        public string Key { get; set; }

        public static KeyValueStoreFindQuery Create(string group)
        {
            return new KeyValueStoreFindQuery
            {
                Group = group
            };
        }

        public static KeyValueStoreFindQuery Create(string group, string key)
        {
            return new KeyValueStoreFindQuery
            {
                Group = group,
                Key = key
            };
        }
    }
}
