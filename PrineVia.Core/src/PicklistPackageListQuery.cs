/*
 * Describes a request for the packages of one document, answered by PicklistPackageListResponse as
 * a list of OrderPackageDto.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrineVia.Core
{
    public class PicklistPackageListQuery : QueryBase
    {
        public const string Route = "api/Picklist/PackageList";
        public override string ApiRoute
        {
            get { return Route; }
        }
        public int DocEntry { get; set; }
        /// <summary>
        /// The document type is held in SapObjetType, the property Create writes to, so code
        /// reading the type from this query must use that exact name.
        /// </summary>
        public SapObjectTypeEnum SapObjetType { get; set; } = SapObjectTypeEnum.DocOfSalesOrder;
        /// <summary>
        /// DraftDocEntry starts at -1 both here and in Create, unlike the 0 used by the batch and
        /// serial line queries.
        /// </summary>
        public int DraftDocEntry { get; set; } = -1;

        public static PicklistPackageListQuery Create(int docEntry, SapObjectTypeEnum sapObjectType = SapObjectTypeEnum.DocOfSalesOrder, int draftDocEntry = -1)
        {
            return new PicklistPackageListQuery
            {
                DocEntry = docEntry,
                SapObjetType = sapObjectType,
                DraftDocEntry = draftDocEntry
            };
        }
    }

    public class PicklistPackageListResponse : ListResponse<OrderPackageDto>
    {
    }
}
