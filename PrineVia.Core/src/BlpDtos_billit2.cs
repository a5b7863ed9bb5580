/*
 * Master-data classes for unit ratios, price units and article variations, read and written as
 * JSON through Newtonsoft.Json. Most string and int fields take "" or 0 when missing on read, and
 * nulls are left out on write. Private-getter properties act as write-only inputs that feed the
 * public, serialized fields. Numerator and Denominator fill the nested fraction only with positive
 * values. PartnerArticleCode and PartnerArticleDescription add unique non-empty values to lists.
 * Y/N text setters back computed booleans. ShouldSerialize methods keep empty lists out of the
 * output.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace PrineVia.Core
{
    /// <summary>
    /// Numerator and denominator pair serialized as a nested object inside BlpUnitRatios.
    /// </summary>
    public class BlpFraction
    {
        public int denominator { get; set; }
        public int numerator { get; set; }
    }

    /// <summary>
    /// Unit conversion for one article; the serialized form of the ratio is fraction, which the
    /// Numerator and Denominator setters fill.
    /// </summary>
    public class BlpUnitRatios
    {
        public string? id { get; set; }

        /// <summary>
        /// A missing idInt is read as 0; being an int, it is never null, so it is always written.
        /// </summary>
        [DefaultValue(0)]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public int idInt { get; set; }

        [DefaultValue("")]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public string originalId { get; set; } = null!;
        public string articleID { get; set; } = null!;
        public string fromUnitID { get; set; } = null!;
        public string toUnitID { get; set; } = null!;

        private int denominator;
        /// <summary>
        /// Write-only from outside; the private field always takes the value, but
        /// fraction.denominator changes only for positive input.
        /// </summary>
        public int Denominator
        {
            private get => denominator;
            set
            {
                denominator = value;
                // Zero or negative values leave the fraction as it was. For example, setting 4 and
                // then 0 leaves fraction.denominator at 4, and a new object that only ever gets 0
                // keeps 0.
                if (value > 0)
                {
                    fraction.denominator = value;
                }
            }
        }

        private int numerator;
        /// <summary>
        /// Same pattern as Denominator: only a positive value reaches fraction.numerator.
        /// </summary>
        public int Numerator
        {
            private get => numerator;
            set
            {
                numerator = value;
                if (value > 0)
                {
                    fraction.numerator = value;
                }
            }
        }

        public string method { get; set; } = "replace";
        /// <summary>
        /// Created when the object is built, so the setters above can write into it. Assigning a
        /// new BlpFraction afterwards discards the values they copied.
        /// </summary>
        public BlpFraction fraction { get; set; } = new BlpFraction();
    }
    /// <summary>
    /// Price unit record; description and originalId read as "" when missing, and value is a plain
    /// double.
    /// </summary>
    public class BlpPriceUnit
    {
        public string? id { get; set; }

        [DefaultValue(0)]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public int idInt { get; set; }

        [DefaultValue("")]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public string originalId { get; set; } = null!;

        [DefaultValue("")]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public string description { get; set; } = null!;

        public double value { get; set; }
    }

    /// <summary>
    /// Article variation record filled from flat inputs. The text setters become booleans, the
    /// single partner values become lists, and the empty lists are left out of the JSON.
    /// </summary>
    public class BlpArticleVariations
    {
        public string? id { get; set; }

        [DefaultValue(0)]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public int idInt { get; set; }

        [DefaultValue("")]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public string originalId { get; set; } = null!;

        public string articleID { get; set; } = null!;

        /// <summary>
        /// Sent as this fixed type unless a caller overwrites it.
        /// </summary>
        public string articleVariationType { get; set; } = "ARTICLE_VARIATION_SUPPLIER_TYPE";

        /// <summary>
        /// Write-only input; deleted reads it back as a bool.
        /// </summary>
        public string DeletedText { private get; set; } = null!;
        /// <summary>
        /// True only for the exact string "Y": "y", "N", "" and null all give false.
        /// </summary>
        public bool deleted => DeletedText == "Y";

        [DefaultValue("")]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public string distributionChannelID { get; set; } = null!;

        /// <summary>
        /// Same Y test as DeletedText: hasCharges is true only when the text is exactly "Y".
        /// </summary>
        public string HasChargesText { private get; set; } = null!;
        public bool hasCharges => HasChargesText == "Y";

        /// <summary>
        /// Backs hasSerialID with the same exact "Y" test.
        /// </summary>
        public string HasSerialText { private get; set; } = null!;
        public bool hasSerialID => HasSerialText == "Y";

        /// <summary>
        /// The ratio fields are ints that read as 0 when the payload lacks them.
        /// </summary>
        [DefaultValue(0)]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public int inverseOrderPriceUnitToStockkeepingUnitRatio { get; set; }

        [DefaultValue(0)]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public int inverseOrderUnitToStockkeepingUnitRatio { get; set; }

        [DefaultValue("")]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public string orderPriceUnitID { get; set; } = null!;

        [DefaultValue(0)]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public int orderPriceUnitToStockkeepingUnitRatio { get; set; }

        [DefaultValue("")]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public string orderUnitID { get; set; } = null!;

        [DefaultValue(0)]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public int orderUnitToStockkeepingUnitRatio { get; set; }

        /// <summary>
        /// Created when the object is built so the PartnerArticleCode setter can add to it;
        /// replacing the list loses earlier additions.
        /// </summary>
        public List<string> partnerArticleCodes { get; set; } = new();

        private string partnerArticleCode = null!;
        /// <summary>
        /// Each assignment adds the code once, skipping null, empty and repeated values. Setting
        /// "A", then "", then "A" leaves the list as ["A"].
        /// </summary>
        public string PartnerArticleCode
        {
            private get => partnerArticleCode;
            set
            {
                partnerArticleCode = value;
                if (!string.IsNullOrEmpty(value) && !partnerArticleCodes.Contains(value))
                {
                    partnerArticleCodes.Add(value);
                }
            }
        }
        /// <summary>
        /// Json.NET calls this by name and leaves partnerArticleCodes out of the output while the
        /// list is empty.
        /// </summary>
        public bool ShouldSerializepartnerArticleCodes()
        {
            return partnerArticleCodes.Count > 0;
        }


        public List<string> partnerDescriptions { get; set; } = new();

        private string partnerArticleDescription = null!;
        /// <summary>
        /// Feeds partnerDescriptions, whose name differs from this property's, with the same rule
        /// of unique, non-empty values.
        /// </summary>
        public string PartnerArticleDescription
        {
            private get => partnerArticleDescription;
            set
            {
                partnerArticleDescription = value;
                if (!string.IsNullOrEmpty(value) && !partnerDescriptions.Contains(value))
                {
                    partnerDescriptions.Add(value);
                }
            }
        }
        /// <summary>
        /// Leaves partnerDescriptions out of the JSON while it holds no entries.
        /// </summary>
        public bool ShouldSerializepartnerDescriptions()
        {
            return partnerDescriptions.Count > 0;
        }

        [DefaultValue("")]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public string partnerGroupID { get; set; } = null!;

        [DefaultValue("")]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public string partnerID { get; set; } = null!;

        [DefaultValue("")]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public string plantID { get; set; } = null!;

        [DefaultValue(0)]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public int priceUnit { get; set; }

        [DefaultValue("")]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public string priceUnitID { get; set; } = null!;

        /// <summary>
        /// Integer list, filled only by callers; nothing in this class adds to it.
        /// </summary>
        public List<int> prices { get; set; } = new();

        /// <summary>
        /// An empty prices list is not written at all.
        /// </summary>
        public bool ShouldSerializeprices()
        {
            return prices.Count > 0;
        }

        [DefaultValue("")]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public string salesOrganizationID { get; set; } = null!;

        [DefaultValue("")]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public string salesUnitID { get; set; } = null!;

        [DefaultValue("")]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore)]
        public string stockkeepingUnitID { get; set; } = null!;
    }

}
