/*
 * Describes a request for one item line of a packlist, located by the packlist AbsEntry, document
 * DocEntry, ItemCode and PosNumber. The line is returned as a PacklistItemDetailDto through
 * PacklistItemDetailResponse.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrineVia.Core
{
    public class PacklistItemDetailQuery : QueryBase
    {
        public const string Route = "api/Packlist/ItemDetail";
        public override string ApiRoute
        {
            get { return Route; }
        }

        public int AbsEntry { get; set; }
        public int DocEntry { get; set; }
        public string ItemCode { get; set; }
        public int PosNumber { get; set; } = -1;
        public bool IsSammelauftrag { get; set; }

        /// <summary>
        /// posNumber is required here, so the -1 initializer applies only to queries built without
        /// Create. IsSammelauftrag is the one optional argument and stays false if omitted.
        /// </summary>
        public static PacklistItemDetailQuery Create(int absEntry, int docEntry, string itemCode, int posNumber, bool isSammelauftrag = false)
        {
            return new PacklistItemDetailQuery
            {
                AbsEntry = absEntry,
                DocEntry = docEntry,
                ItemCode = itemCode,
                PosNumber = posNumber,
                IsSammelauftrag = isSammelauftrag
            };
        }
    }

    public class PacklistItemDetailResponse : SingleResponse<PacklistItemDetailDto>
    {
    }
}
