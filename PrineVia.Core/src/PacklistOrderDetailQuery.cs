/*
 * Describes a request for one order within a packlist, addressed by the packlist AbsEntry and the
 * order DocEntry, with an IsSammelauftrag flag. Create sets all three, with the flag false by
 * default, and PacklistListOrderDetailResponse returns one PacklistOrderDetailDto.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrineVia.Core
{
    public class PacklistOrderDetailQuery : QueryBase
    {
        public const string Route = "api/Packlist/OrderDetail";
        public override string ApiRoute
        {
            get { return Route; }
        }

        public int AbsEntry { get; set; }
        public int DocEntry { get; set; }
        public bool IsSammelauftrag { get; set; }

        public static PacklistOrderDetailQuery Create(int absEntry, int docEntry, bool isSammelauftrag = false)
        {
            return new PacklistOrderDetailQuery
            {
                AbsEntry = absEntry,
                DocEntry = docEntry,
                IsSammelauftrag = isSammelauftrag
            };
        }
    }

    public class PacklistListOrderDetailResponse : SingleResponse<PacklistOrderDetailDto>
    {
    }
}
