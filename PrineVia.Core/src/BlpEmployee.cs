/*
 * Employee record. The surname is left out of the JSON when it is null or empty, and the
 * write-only activeText gives deleted, which is true for any value other than exactly "Y".
 */
using Newtonsoft.Json;
using System.ComponentModel;

namespace PrineVia.Core
{
    public class BlpEmployee
    {
        public string id { get; set; }
        public string givenName { get; set; }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string surname { get; set; }
        public string purchaserCode { get; set; }

        public string activeText { private get; set; }
        public bool deleted
        {
            get { return activeText != "Y"; }
        }
    }
}
