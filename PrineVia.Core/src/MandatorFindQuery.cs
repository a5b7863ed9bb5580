/*
 * Describes a mandator lookup by Name: Create copies the given name into a fresh query and
 * ApiRoute reports the Find endpoint path, with no other fields involved.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrineVia.Core
{
    public class MandatorFindQuery : QueryBase
    {
        public const string Route = "api/Mandator/Find";
        public override string ApiRoute
        {
            get { return Route; }
        }

        public string Name { get; set; }

        public static MandatorFindQuery Create(string name)
        {
            return new MandatorFindQuery
            {
                Name = name
            };
        }
    }
}
