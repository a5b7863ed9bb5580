/*
 * Describes a request for the details of one picklist document, given by DocEntry and
 * SapObjectType and optionally a PicklistEntry. PicklistListDetailResponse returns one
 * PicklistDetailDto.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrineVia.Core
{
    public class PicklistDetailQuery : QueryBase
    {
        public const string Route = "api/Picklist/ListDetail";
        public override string ApiRoute
        {
            get { return Route; }
        }

        public int DocEntry { get; set; }
        public SapObjectTypeEnum SapObjectType { get; set; } = SapObjectTypeEnum.DocOfSalesOrder;
        public int PicklistEntry { get; set; } = -1;

        /// <summary>
        /// Omitted arguments give DocOfSalesOrder and picklist entry -1, the same as the property
        /// initializers, so Create(5) equals a bare initializer with DocEntry 5.
        /// </summary>
        public static PicklistDetailQuery Create(int docEntry, SapObjectTypeEnum sapObjectType = SapObjectTypeEnum.DocOfSalesOrder, int picklistEntry = -1)
        {
            return new PicklistDetailQuery
            {
                DocEntry = docEntry,
                SapObjectType = sapObjectType,
                PicklistEntry = picklistEntry
            };
        }
    }

    public class PicklistListDetailResponse : SingleResponse<PicklistDetailDto>
    {
    }
}
