/*
 * Project record. organizationID starts at "1" and is always written, while idInt and projectType
 * drop out of the JSON when they are 0 or empty.
 */
using Newtonsoft.Json;
using System.ComponentModel;

namespace PrineVia.Core
{
    public class BlpProject
    {
        public string id { get; set; }

        [DefaultValue(0)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int idInt { get; set; }
        public string description { get; set; }
        public string deletedText { private get; set; }
        public bool deleted
        {
            // Any value other than exactly "Y", including null, makes deleted true; "Y" gives
            // false.
            get { return deletedText != "Y"; }
        }

        public string organizationID { get; set; } = "1";

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string projectType { get; set; }
    }
}
