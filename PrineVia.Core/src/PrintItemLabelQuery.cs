/*
 * Describes the request sent to the PrintLabel route under api/Item, carrying ItemCode and an
 * integer Amount that Create sets together. Amount has no initializer, so a query built without
 * Create holds 0.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrineVia.Core
{
    public class PrintItemLabelQuery : QueryBase
    {
        public const string Route = "api/Item/PrintLabel";
        public override string ApiRoute
        {
            get { return Route; }
        }

        public string ItemCode { get; set; }
        public int Amount { get; set; }

        public static PrintItemLabelQuery Create(string itemCode, int amount)
        {
            return new PrintItemLabelQuery
            {
                ItemCode = itemCode,
                Amount = amount
            };
        }
    }
}
