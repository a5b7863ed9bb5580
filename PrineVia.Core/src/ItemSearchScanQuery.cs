/*
 * Describes resolving a scanned input against the document given by SapObjectType and DocEntry.
 * Create fills all four properties, and ItemSearchScanResponse returns one string through
 * SingleResponse<String>.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrineVia.Core
{
    public class ItemSearchScanQuery : QueryBase
    {
        public const string Route = "api/Item/ItemSearchScan";
        public override string ApiRoute
        {
            get { return Route; }
        }

        public string ScanInput { get; set; }
        public SapObjectTypeEnum SapObjectType { get; set; }
        public int DocEntry { get; set; }
        public bool SuppressNotFound { get; set; }

        /// <summary>
        /// Only suppressNotFound is optional: scanInput, sapObjectType and docEntry must always be
        /// supplied, since none of them has a default here.
        /// </summary>
        public static ItemSearchScanQuery Create(string scanInput, SapObjectTypeEnum sapObjectType, int docEntry, bool suppressNotFound = false)
        {
            return new ItemSearchScanQuery
            {
                ScanInput = scanInput,
                SapObjectType = sapObjectType,
                DocEntry = docEntry,
                SuppressNotFound = suppressNotFound,
            };
        }
    }

    public class ItemSearchScanResponse : SingleResponse<String>
    {
    }
}
