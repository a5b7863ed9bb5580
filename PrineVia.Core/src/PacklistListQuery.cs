/*
 * Describes a paged, searchable request for packlists of a given PacklistType, answered by
 * PacklistListResponse as a list of PacklistDto.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrineVia.Core
{
    public class PacklistListQuery : QueryBase
    {
        public const string Route = "api/Packlist/List";
        public override string ApiRoute
        {
            get { return Route; }
        }
        public PacklistTypeEnum PacklistType { get; set; }

        public int Skip { get; set; }
        public int Take { get; set; } = 10;

        public string SearchString { get; set; } = "";

        /// <summary>
        /// skip and take have no defaults here, so the Take initializer of 10 applies only to
        /// queries built directly. packlistType defaults to PacklistTypeEnum.Packlist and the
        /// search string to empty.
        /// </summary>
        public static PacklistListQuery Create(int skip, int take, PacklistTypeEnum packlistType = PacklistTypeEnum.Packlist, string searchString = "")
        {
            return new PacklistListQuery
            {
                Skip = skip,
                Take = take,
                PacklistType = packlistType,
                SearchString = searchString
            };
        }
    }

    public class PacklistListResponse : ListResponse<PacklistDto>
    {
    }
}
