/*
 * Describes fetching a mandator by its string Id: Create copies the id into a fresh query and
 * ApiRoute reports the GetById endpoint path, with no other fields involved.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrineVia.Core
{
    public class MandatorGetByIdQuery : QueryBase
    {
        public const string Route = "api/Mandator/GetById";
        public override string ApiRoute
        {
            get { return Route; }
        }

        public string Id { get; set; }

        public static MandatorGetByIdQuery Create(string id)
        {
            return new MandatorGetByIdQuery
            {
                Id = id
            };
        }
    }
}
