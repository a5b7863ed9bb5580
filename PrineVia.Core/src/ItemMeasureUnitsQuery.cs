/*
 * Describes a request for the measure units of one item, given by ItemCode. Create sets only that
 * code, and ItemMeasureUnitsResponse returns the units as a ListResponse of ItemMeasureUnitDto.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrineVia.Core
{
    public class ItemMeasureUnitsQuery : QueryBase
    {
        public const string Route = "api/Item/MeasureUnits";
        public override string ApiRoute
        {
            get { return Route; }
        }

        public string ItemCode { get; set; }

        public static ItemMeasureUnitsQuery Create(string itemCode)
        {
            return new ItemMeasureUnitsQuery
            {
                ItemCode = itemCode
            };
        }
    }

    public class ItemMeasureUnitsResponse : ListResponse<ItemMeasureUnitDto>
    {
    }
}
