/*
 * Article record whose id and additional item code are also collected into articleCodes, which
 * Json.NET writes only when the list is not empty. Four write-only "Y" texts are read in and
 * appear only as boolean flags. Optional fields that are not set stay out of the output.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace PrineVia.Core
{
    public class BlpItems
    {
        string _id;
        public string id
        {
            get { return _id; }
            set
            {
                _id = value;
                // Null or empty codes are skipped, and a code already in the list is not added
                // twice. For example, id "A1" followed by additionalItemCode "A1" leaves one
                // entry.
                if (!string.IsNullOrEmpty(value) && !articleCodes.Contains(value))
                {
                    articleCodes.Add(value);
                }
            }
        }

        [DefaultValue(0)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int idInt { get; set; }

        string _additionalItemCode;
        public string additionalItemCode
        {
            get { return _additionalItemCode; }
            set
            {
                _additionalItemCode = value;
                if (!string.IsNullOrEmpty(value) && !articleCodes.Contains(value))
                {
                    articleCodes.Add(value);
                }
            }
        }

        /// <summary>
        /// Json.NET calls this ShouldSerialize method by naming convention, so an empty code list
        /// is left out of the JSON.
        /// </summary>
        public bool ShouldSerializearticleCodes()
        {
            return articleCodes.Count > 0;
        }
        /// <summary>
        /// With Replace, an articleCodes array in the input is assigned as a new list. This
        /// discards codes that the id and additionalItemCode setters added earlier in the same
        /// JSON.
        /// </summary>
        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public List<string> articleCodes { get; set; } = new List<string>();

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string description { get; set; }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string description1 { get; set; }

        public double grossWeight { get; set; }

        public string hasChargesText { private get; set; }
        public bool hasCharges
        {
            get { return hasChargesText == "Y"; }
        }

        public string hasSerialIdText { private get; set; }
        public bool hasSerialID
        {
            get { return hasSerialIdText == "Y"; }
        }

        public string DeletedText { private get; set; }
        public bool deleted
        {
            get { return DeletedText == "Y"; }
        }

        public string DisabledText { private get; set; }
        public bool disabled
        {
            get { return DisabledText == "Y"; }
        }

        /// <summary>
        /// Starts equal to its declared default "-1", so it is omitted unless a different unit id
        /// is set.
        /// </summary>
        [DefaultValue("-1")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string priceUnitID { get; set; } = "-1";
    }
}
