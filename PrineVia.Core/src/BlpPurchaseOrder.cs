/*
 * Holds purchase order header values for Newtonsoft.Json output, dropping unset ids, writing the
 * order date as a plain date and turning a one-letter text flag into a boolean.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;

namespace PrineVia.Core { 

    public class BlpPurchaseOrder
    {
        public string id { get; set; }
        public string partnerID { get; set; }
        public string currency { get; set; }
        public string documentNumber { get; set; }
        public string purchaseOrderType { get; set; }
        /// <summary>
        /// Dropped from the JSON when null or "-1"; paymentConditionID below follows the same rule.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        [DefaultValue("-1")]
        public string purchaserID { get; set; }
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        [DefaultValue("-1")]
        public string paymentConditionID { get; set; }
        /// <summary>
        /// Written as year-month-day only, so any time of day is not written.
        /// </summary>
        [JsonConverter(typeof(DateFormatConverter), "yyyy-MM-dd")]
        public DateTime purchaseOrderDate { get; set; }
        /// <summary>
        /// The private getter keeps the text out of the JSON; noDelivery is true only for exactly
        /// "S".
        /// </summary>
        public string noDeliveryText { private get; set; }
        public bool noDelivery => noDeliveryText == "S";
        public string referenceNumber { get; set; }
        public string deliveryAddressID { get; set; }
        /// <summary>
        /// Both totals are always written, 0 included, as they carry no Ignore setting.
        /// </summary>
        public double grossTotalPrice { get; set; }
        public double netTotalPrice { get; set; }
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        [DefaultValue("")]
        public string description { get; set; }
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        [DefaultValue("")]
        public string incotermID { get; set; }
    }

}
