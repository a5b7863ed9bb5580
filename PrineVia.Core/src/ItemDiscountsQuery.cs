/*
 * Describes a request for item discounts that takes no parameters: Create returns a fresh query
 * whose ApiRoute gives the endpoint, and ItemDiscountsResponse carries the results in its
 * Discounts list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrineVia.Core
{
    public class ItemDiscountsQuery : QueryBase
    {
        public const string Route = "api/Item/ItemDiscounts";
        public override string ApiRoute
        {
            get { return Route; }
        }

        public static ItemDiscountsQuery Create()
        {
            return new ItemDiscountsQuery
            {
            };
        }
    }

    public class ItemDiscountsResponse : ResponseBase
    {
        public List<ItemDiscountDto> Discounts { get; set; }
    }

}
