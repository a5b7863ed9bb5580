/*
 * Describes a request for the lines of one order in a packlist, filtered by the GoodsReceiptsMode
 * in CurrentMode. PacklistListOrderLinesResponse returns the lines as a list of PacklistItemDto.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrineVia.Core
{
    public class PacklistOrderLinesQuery : QueryBase
    {
        public const string Route = "api/Packlist/OrderLines";
        public override string ApiRoute
        {
            get { return Route; }
        }

        public int AbsEntry { get; set; }
        public int DocEntry { get; set; }
        public GoodsReceiptsMode CurrentMode { get; set; }
        public bool IsSammelauftrag { get; set; }

        /// <summary>
        /// currentMode must be passed; a query built without Create keeps the enum's default value
        /// in CurrentMode instead. IsSammelauftrag defaults to false.
        /// </summary>
        public static PacklistOrderLinesQuery Create(int absEntry, int docEntry, GoodsReceiptsMode currentMode, bool isSammelauftrag = false)
        {
            return new PacklistOrderLinesQuery
            {
                AbsEntry = absEntry,
                DocEntry = docEntry,
                CurrentMode = currentMode,
                IsSammelauftrag = isSammelauftrag
            };
        }
    }

    public class PacklistListOrderLinesResponse : ListResponse<PacklistItemDto>
    {
    }
}
