/*
 * Describes a request for the serial numbers of an item, narrowed by a search string, a warehouse
 * and an optional document position. ItemSerialNumbersQuery gives the route and Create and
 * implements ILoggingLongTime. ItemSerialNumbersResponse returns the matches as
 * ItemSerialNumberDetail entries.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrineVia.Core
{
    public class ItemSerialNumbersQuery : QueryBase, ILoggingLongTime
    {
        public const string Route = "api/Item/ItemSerialNumbers";
        public override string ApiRoute
        {
            get { return Route; }
        }
        public string ItemCode { get; set; }
        public string Warehouse { get; set; } = "";
        public string SearchString { get; set; }
        public bool SuppressNotFound { get; set; }
        public int DocEntry { get; set; }
        public int PosNumber { get; set; } = -1;
        public SapObjectTypeEnum SapObjectType { get; set; } = SapObjectTypeEnum.DocOfSalesOrder;
        /// <summary>
        /// searchString and warehouse are required, and whatever is passed replaces the empty
        /// Warehouse default, even null. Omitted arguments give PosNumber -1, DocEntry 0 and
        /// DocOfSalesOrder, matching the property initializers.
        /// </summary>
        public static ItemSerialNumbersQuery Create(string itemCode, string searchString, string warehouse, bool suppressNotFound = false, int posNumber = -1, int docEntry = 0, SapObjectTypeEnum sapObjectType = SapObjectTypeEnum.DocOfSalesOrder)
        {
            return new ItemSerialNumbersQuery
            {
                ItemCode = itemCode,
                SearchString = searchString,
                Warehouse = warehouse,
                SuppressNotFound = suppressNotFound,
                PosNumber = posNumber,
                DocEntry = docEntry,
                SapObjectType = sapObjectType
            };
        }
    }

    public class ItemSerialNumbersResponse : ResponseBase
    {
        public List<ItemSerialNumberDetail> SerialNumbers { get; set; }
    }
}
