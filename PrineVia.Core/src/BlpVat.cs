/*
 * VAT record whose rate travels in JSON under the name "value", with organizationID starting at
 * "1".
 */
using Newtonsoft.Json;

namespace PrineVia.Core
{
    public class BlpVat
    {
        public string id { get; set; }
        public string vatCode { get; set; }
        public string externalDescription { get; set; }
        public bool deleted { get; set; }

        [JsonProperty("value")]
        public double vatRate { get; set; }
        public string organizationID { get; set; } = "1";
    }
}
