/*
 * Describes a paged item search with a main field and text plus an optional second field and text.
 * ItemSearchResponse returns the matches as ItemListDto entries.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrineVia.Core
{
    public class ItemSearchQuery : QueryBase
    {
        public const string Route = "api/Item/ItemSearch";
        public override string ApiRoute
        {
            get { return Route; }
        }

        public int Skip { get; set; }
        public int Take { get; set; } = 20;
        /// <summary>
        /// The four search strings start empty rather than null, and Create keeps them non-null
        /// unless a caller passes null explicitly.
        /// </summary>
        public string QueryField { get; set; } = string.Empty;
        public string Q { get; set; } = string.Empty;
        public string SubQueryField { get; set; } = string.Empty;
        public string SubQ { get; set; } = string.Empty;
        public bool SuppressNotFound { get; set; }


        /// <summary>
        /// Create has no suppressNotFound parameter, so SuppressNotFound stays false unless the
        /// property is set after creation.
        /// </summary>
        public static ItemSearchQuery Create(int skip = 0, int take = 20, string queryField = "", string query = "", string subQueryField = "", string subQuery = "")
        {
            return new ItemSearchQuery
            {
                Skip = skip,
                Take = take,
                QueryField = queryField,
                Q = query,
                SubQueryField = subQueryField,
                SubQ = subQuery
            };
        }
    }

    public class ItemSearchResponse : ResponseBase
    {
        public List<ItemListDto> Items { get; set; }
    }
}
