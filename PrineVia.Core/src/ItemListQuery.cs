/*
 * Describes a paged request for the item list, answered by ItemListResponse as ItemListDto
 * entries. The query also implements ILoggingLongTime.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrineVia.Core
{
    public class ItemListQuery : QueryBase, ILoggingLongTime
    {
        public const string Route = "api/Item/ItemList";
        public override string ApiRoute
        {
            get { return Route; }
        }

        public int Skip { get; set; }
        public int Take { get; set; } = 20;

        /// <summary>
        /// With no arguments, the first page of 20 is requested; for example, Create(40, 20) asks
        /// for the third page of 20.
        /// </summary>
        public static ItemListQuery Create(int skip = 0, int take = 20)
        {
            return new ItemListQuery
            {
                Skip = skip,
                Take = take
            };
        }
    }

    public class ItemListResponse : ResponseBase
    {
        public List<ItemListDto> Items { get; set; }
    }
}
