/*
 * Describes a request for the batch lines of a document position, optionally tied to a draft
 * position, a measure unit and a picklist entry. PicklistBatchLinesResponse returns them as a list
 * of PicklistBatchLineDto.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrineVia.Core
{
    public class PicklistBatchLinesQuery : QueryBase
    {
        public const string Route = "api/Picklist/BatchLines";
        public override string ApiRoute
        {
            get { return Route; }
        }

        public int DocEntry { get; set; }
        public int PosNumber { get; set; } = -1;
        /// <summary>
        /// A directly built query targets DocOfSalesOrder, but Create defaults sapObjectType to
        /// DocOfPurchaseOrder, so omitting the type gives different results on the two paths.
        /// </summary>
        public SapObjectTypeEnum SapObjectType { get; set; } = SapObjectTypeEnum.DocOfSalesOrder;
        public bool OnlyOpenQuantity { get; set; }
        public int DraftDocEntry { get; set; }
        public int DraftPosNumber { get; set; } = -1;
        public string MeasureUnitCode { get; set; } = "";
        public int PicklistEntry { get; set; } = -1;

        /// <summary>
        /// posNumber comes first and docEntry second, and both are required. Omitted arguments give
        /// draftPosNumber -1, draftDocEntry 0, picklistEntry -1 and an empty measure unit, the same
        /// values as the property initializers.
        /// </summary>
        public static PicklistBatchLinesQuery Create(int posNumber, int docEntry, SapObjectTypeEnum sapObjectType = SapObjectTypeEnum.DocOfPurchaseOrder, bool onlyOpenQuantity = false, int draftPosNumber = -1, int draftDocEntry = 0, string measureUnitCode = "", int picklistEntry = -1)
        {
            return new PicklistBatchLinesQuery
            {
                PosNumber = posNumber,
                DocEntry = docEntry,
                SapObjectType = sapObjectType,
                OnlyOpenQuantity = onlyOpenQuantity,
                DraftDocEntry = draftDocEntry,
                DraftPosNumber = draftPosNumber,
                MeasureUnitCode = measureUnitCode,
                PicklistEntry = picklistEntry
            };
        }
    }

    public class PicklistBatchLinesResponse : ListResponse<PicklistBatchLineDto>
    {
    }
}
