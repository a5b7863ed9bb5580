/*
 * Describes a request for the serial-number lines of a document position, optionally tied to a
 * draft position and a picklist entry, answered by PicklistSerialLinesResponse as a list of
 * PicklistSerialLineDto.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrineVia.Core
{
    public class PicklistSerialLinesQuery : QueryBase
    {
        public const string Route = "api/Picklist/SerialLines";
        public override string ApiRoute
        {
            get { return Route; }
        }

        public int DocEntry { get; set; }
        public int PosNumber { get; set; } = -1;
        /// <summary>
        /// A directly built query starts at DocOfSalesOrder, but Create defaults sapObjectType to
        /// DocOfPurchaseOrder.
        /// </summary>
        public SapObjectTypeEnum SapObjectType { get; set; } = SapObjectTypeEnum.DocOfSalesOrder;
        public bool OnlyOpenQuantity { get; set; }
        public int DraftDocEntry { get; set; }
        public int DraftPosNumber { get; set; } = -1;
        public int PicklistEntry { get; set; } = -1;

        /// <summary>
        /// posNumber comes before docEntry, and both are required. Omitted arguments give
        /// draftPosNumber -1, draftDocEntry 0 and picklistEntry -1, matching the initializers.
        /// Unlike the batch line query, this one has no measure unit.
        /// </summary>
        public static PicklistSerialLinesQuery Create(int posNumber, int docEntry, SapObjectTypeEnum sapObjectType = SapObjectTypeEnum.DocOfPurchaseOrder, bool onlyOpenQuantity = false, int draftPosNumber = -1, int draftDocEntry = 0, int picklistEntry = -1)
        {
            return new PicklistSerialLinesQuery
            {
                PosNumber = posNumber,
                DocEntry = docEntry,
                SapObjectType = sapObjectType,
                OnlyOpenQuantity = onlyOpenQuantity,
                DraftDocEntry = draftDocEntry,
                DraftPosNumber = draftPosNumber,
                PicklistEntry = picklistEntry
            };
        }
    }

    public class PicklistSerialLinesResponse : ListResponse<PicklistSerialLineDto>
    {
    }
}
