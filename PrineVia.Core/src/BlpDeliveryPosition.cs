/*
 * Delivery note position record that links a delivery note, an article and a purchase order
 * position, and turns "Y" texts into the deleted and cleared flags.
 */
using Newtonsoft.Json;
using System.ComponentModel;

namespace PrineVia.Core
{
    public class BlpDeliveryPosition
    {
        public string id { get; set; }
        public string articleID { get; set; }
        /// <summary>
        /// Unlike clearedText, this text has a public getter, so Json.NET writes it out as well as
        /// the derived deleted flag.
        /// </summary>
        public string deletedText { get; set; }
        public bool deleted
        {
            get { return deletedText == "Y"; }
        }

        public string clearedText { private get; set; }
        public bool cleared
        {
            // Only an exact "Y" clears the position; null or "N" gives false.
            get { return clearedText == "Y"; }
        }

        public string deliveryNoteId { get; set; }
        public string description { get; set; }
        public bool goodsBlocked { get; set; }
        public int positionNum { get; set; }
        public string purchaseOrderPositionID { get; set; }
        public double quantity { get; set; }
        public string referenceDocumentFiscalYear { get; set; }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string referenceDocumentID { get; set; }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string referenceDocumentItemID { get; set; }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string unit { get; set; }

        /// <summary>
        /// The omitted default is "0", not the initial "1". A new position therefore sends unitId
        /// "1", and only "0" or null is dropped.
        /// </summary>
        [DefaultValue("0")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string unitId { get; set; } = "1";
    }
}
