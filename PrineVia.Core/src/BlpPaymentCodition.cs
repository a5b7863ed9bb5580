/*
 * Payment condition record holding two day/discount pairs, net days and a condition type.
 */
using Newtonsoft.Json;
using System.ComponentModel;

namespace PrineVia.Core
{
    public class BlpPaymentCodition
    {
        public string id { get; set; }

        /// <summary>
        /// The days, days2, discount and discount2 fields are dropped from the JSON when they are
        /// 0, while netDays and the texts are always written.
        /// </summary>
        [DefaultValue(0)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int days { get; set; }

        [DefaultValue(0)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int days2 { get; set; }
        public string description { get; set; }

        [DefaultValue(0)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int discount { get; set; }

        [DefaultValue(0)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int discount2 { get; set; }
        public int netDays { get; set; }
        public string paymentConditionType { get; set; }
    }
}
