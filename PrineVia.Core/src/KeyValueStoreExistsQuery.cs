/*
 * Describes an existence check in the key-value store, addressed either by Id or by a Group and
 * Key pair. Each Create overload sets only its own identifiers and leaves the others null, so a
 * query from Create carries one addressing form.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrineVia.Core
{
    public class KeyValueStoreExistsQuery : QueryBase
    {
        public const string Route = "api/KeyValueStore/Exists";
        public override string ApiRoute
        {
            get { return Route; }
        }

        public string Id { get; set; }
        public string Group { get; set; }
        public string Key { get; set; }

        public static KeyValueStoreExistsQuery Create(string id)
        {
            return new KeyValueStoreExistsQuery
            {
                Id = id
            };
        }

        public static KeyValueStoreExistsQuery Create(string group, string key)
        {
            return new KeyValueStoreExistsQuery
            {
                Group = group,
                Key = key
            };
        }
    }
}
