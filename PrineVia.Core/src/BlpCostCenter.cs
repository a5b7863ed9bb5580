/*
 * Cost-center record for Json.NET: the write-only activeText becomes the disabled flag, and the
 * optional string fields are left out of the output when they are null or empty.
 */
using Newtonsoft.Json;
using System.ComponentModel;

namespace PrineVia.Core
{
    public class BlpCostCenter
    {
        public string id { get; set; }
        /// <summary>
        /// Because its getter is private, Json.NET fills this text from input but does not write it
        /// back; only the derived disabled flag is written.
        /// </summary>
        public string activeText { private get; set; }
        public bool disabled
        {
            // Any value other than exactly "Y" counts as disabled, including null and "y"; for
            // example, "N" gives true.
            get { return activeText != "Y"; }
        }

        /// <summary>
        /// An empty string matches the declared default and is ignored, so "" is dropped from the
        /// JSON just as null is.
        /// </summary>
        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string type { get; set; }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string costCenterNumber { get; set; }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string costCenterNumber2 { get; set; }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string costCenterNumber3 { get; set; }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string description { get; set; }
    }
}
