/*
 * Holds two price requests for one item. ItemPricesByIdQuery asks for all prices and
 * ItemPricesResponse returns them as a list. ItemPriceByIdQuery adds a price list number and
 * ItemPriceResponse returns a single ItemPrice. Each query reports its own endpoint path through
 * ApiRoute.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrineVia.Core
{
    public class ItemPricesByIdQuery : QueryBase
    {
        public const string Route = "api/Item/ItemPricesById";
        public override string ApiRoute
        {
            get { return Route; }
        }

        public string ItemCode { get; set; }

        public static ItemPricesByIdQuery Create(string itemCode)
        {
            return new ItemPricesByIdQuery
            {
                ItemCode = itemCode
            };
        }
    }

    public class ItemPricesResponse : ResponseBase
    {
        public List<ItemPrice> Prices { get; set; }
    }

    public class ItemPriceByIdQuery : QueryBase
    {
        public const string Route = "api/Item/ItemPriceById";
        public override string ApiRoute
        {
            get { return Route; }
        }

        public string ItemCode { get; set; }
        /// <summary>
        /// Pricelist has no initializer, so a query built without Create carries price list 0.
        /// </summary>
        public int Pricelist { get; set; }

        public static ItemPriceByIdQuery Create(string itemCode, int pricelist)
        {
            return new ItemPriceByIdQuery
            {
                ItemCode = itemCode,
                Pricelist = pricelist
            };
        }
    }

    public class ItemPriceResponse : ResponseBase
    {
        public ItemPrice Price { get; set; }
    }
}
