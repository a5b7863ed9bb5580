/*
 * Unit record whose write-only ExternalDescription is translated into a unit code and collected in
 * blpUnits, which is written only when it has entries.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel;

namespace PrineVia.Core
{
    public class BlpUnit
    {
        public string id { get; set; }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string originalId { get; set; }

        /// <summary>
        /// Public field, so Json.NET writes the raw text; assigning it directly bypasses the
        /// mapping into blpUnits.
        /// </summary>
        public string externalDescription;

        public string ExternalDescription
        {
            private get { return externalDescription; }
            set
            {
                externalDescription = value;
                // The text is lowercased and looked up in the table. For example, "Stk." maps to
                // "PCS", while null, "" or "Box" map to "UNKNOWN_UNIT". Each new code is appended
                // once, so setting "kg" and then "Kilo" leaves just ["KG"].
                string blpUnit = new Dictionary<string, string>
                {
                    { "meter","M" },
                    { "liter","L" },
                    { "pack","CASE" },
                    { "stück","PCS" },
                    { "stk","PCS" },
                    { "stk.","PCS" },
                    { "stuck","PCS" },
                    { "gramm", "G" },
                    { "ml", "MLT" },
                    { "mliter", "MLT" },
                    { "kg","KG" },
                    { "kgm","KG" },
                    { "kilo", "KG" },
                    { "kilogramm", "KG" },
                    { "t","T" },
                    { "tonne","T" }
                }.TryGetValue((value ?? string.Empty).ToLower(), out string blpU) ? blpU : "UNKNOWN_UNIT";

                if (!string.IsNullOrEmpty(blpUnit) && !blpUnits.Contains(blpUnit))
                {
                    blpUnits.Add(blpUnit);
                }
            }
        }

        public bool ShouldSerializeblpUnits()
        {
            return blpUnits.Count > 0;
        }
        public List<string> blpUnits { get; set; } = new List<string>();
    }
}
