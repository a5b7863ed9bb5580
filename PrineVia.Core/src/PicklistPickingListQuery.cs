/*
 * Describes a paged, searchable request for picking lists, answered by PicklistPickingListResponse
 * as a list of PickingListDto.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrineVia.Core
{
    public class PicklistPickingListQuery : QueryBase
    {
        public const string Route = "api/Picklist/PickingList";
        public override string ApiRoute
        {
            get { return Route; }
        }

        public int Skip { get; set; }
        public int Take { get; set; } = 10;

        public string SearchString { get; set; } = "";

        /// <summary>
        /// skip and take must be passed, so the Take default of 10 applies only to directly built
        /// queries; for example, Create(10, 10) asks for the second page of ten.
        /// </summary>
        public static PicklistPickingListQuery Create(int skip, int take, string searchString = "")
        {
            return new PicklistPickingListQuery
            {
                Skip = skip,
                Take = take,
                SearchString = searchString
            };
        }
    }

    public class PicklistPickingListResponse : ListResponse<PickingListDto>
    {
    }
}
