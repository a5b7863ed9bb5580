/*
 * Sync result holding counts of items, business partners and purchase orders on top of the
 * ResponseBase fields.
 */
using PrineVia.Global;
using PrineVia.Standalone;

namespace PrineVia.Core
{
    public class BlpSyncResponse : ResponseBase
    {
        public int ItemCount { get; set; }

        public int BusinessParnterCount { get; set; }

        public int PurchaseOrderCount { get; set; }
    }
}
