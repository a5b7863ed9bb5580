/*
 * Describes a request for the details of one packlist, identified by its AbsEntry number. Create
 * sets that number, and PacklistListDetailResponse returns one PacklistDetailDto through
 * SingleResponse.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrineVia.Core
{
    public class PacklistDetailQuery : QueryBase
    {
        public const string Route = "api/Packlist/ListDetail";
        public override string ApiRoute
        {
            get { return Route; }
        }

        public int AbsEntry { get; set; }

        public static PacklistDetailQuery Create(int absEntry)
        {
            return new PacklistDetailQuery
            {
                AbsEntry = absEntry
            };
        }
    }

    public class PacklistListDetailResponse : SingleResponse<PacklistDetailDto>
    {
    }
}
