/*
 * Describes a request for the orders of one packlist, given by AbsEntry and the IsSammelauftrag
 * flag. Create sets both, with the flag false unless passed, and PacklistListOrderResponse returns
 * the orders as a list of PacklistOrderDto.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrineVia.Core
{
    public class PacklistOrderQuery : QueryBase
    {
        public const string Route = "api/Packlist/ListOrder";
        public override string ApiRoute
        {
            get { return Route; }
        }

        public int AbsEntry { get; set; }
        public bool IsSammelauftrag { get; set; }


        public static PacklistOrderQuery Create(int absEntry, bool isSammelauftrag = false)
        {
            return new PacklistOrderQuery
            {
                AbsEntry = absEntry,
                IsSammelauftrag = isSammelauftrag
            };
        }
    }

    public class PacklistListOrderResponse : ListResponse<PacklistOrderDto>
    {
    }
}
