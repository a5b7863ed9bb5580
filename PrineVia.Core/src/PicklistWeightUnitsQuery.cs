/*
 * Describes a parameterless request for weight units: Create returns an empty query, and
 * PicklistWeightUnitsResponse returns the units as a list of WeightUnitDto.
 */
namespace PrineVia.Core
{
    public class PicklistWeightUnitsQuery : QueryBase
    {
        public const string Route = "api/Picklist/WeightUnits";
        public override string ApiRoute
        {
            get { return Route; }
        }
        public static PicklistWeightUnitsQuery Create()
        {
            return new PicklistWeightUnitsQuery
            {
            };


        }
    }

    public class PicklistWeightUnitsResponse : ListResponse<WeightUnitDto>
    {
    }
}
