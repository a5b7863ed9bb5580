/*
 * Describes a paged, searchable request for picklists with optional full-delivery and
 * stock-transfer flags and a picklist entry, answered by PicklistListResponse as a list of
 * PicklistDto.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrineVia.Core
{
    public class PicklistListQuery : QueryBase
    {
        public const string Route = "api/Picklist/List";
        public override string ApiRoute
        {
            get { return Route; }
        }

        public int Skip { get; set; }
        public int Take { get; set; } = 10;

        public string SearchString { get; set; } = "";

        public int PicklistEntry { get; set; } = -1;

        public bool OnlyFullDelivery { get; set; }

        public bool UseStockTransfer { get; set; }

        /// <summary>
        /// skip and take are required, so the Take initializer of 10 matters only without Create.
        /// Both flags default to false and picklistEntry to -1; for example, Create(0, 10, "",
        /// true) asks for the first ten picklists with OnlyFullDelivery set.
        /// </summary>
        public static PicklistListQuery Create(int skip, int take, string searchString = "", bool onlyFullDelivery = false, bool useStockTransfer = false, int picklistEntry = -1)
        {
            return new PicklistListQuery
            {
                Skip = skip,
                Take = take,
                SearchString = searchString,
                OnlyFullDelivery = onlyFullDelivery,
                UseStockTransfer = useStockTransfer,
                PicklistEntry = picklistEntry
            };
        }
    }

    public class PicklistListResponse : ListResponse<PicklistDto>
    {
    }
}
