/*
 * Purchase order position record that Json.NET both reads and writes. Several write-only inputs
 * become nested output as they are set: Denominator fills orderUnitToOrderPriceUnitFraction, and
 * VendorNumber and RevisionNumber share one Drawing entry in drawings. ShouldSerialize methods
 * keep these nested parts out of the JSON until they hold data. Status texts appear as the
 * deleted, cleared, noDelivery and deliveryComplete flags.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace PrineVia.Core
{
    public class BlpPurchaseOrderPosition
    {
        public string id { get; set; }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string articleID { get; set; }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string currency { get; set; }
        public string DeletedText { private get; set; }
        public bool deleted
        {
            get { return DeletedText == "Y"; }
        }

        public string clearedText { private get; set; }
        public bool cleared
        {
            get { return clearedText == "Y"; }
        }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string description { get; set; }

        /// <summary>
        /// The declared default here is "0", so null or "0" is dropped, but an empty string is
        /// still written, unlike the other description fields.
        /// </summary>
        [DefaultValue("0")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string description1 { get; set; }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string description2 { get; set; }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string description3 { get; set; }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string description4 { get; set; }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string description5 { get; set; }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string description6 { get; set; }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string description7 { get; set; }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string description8 { get; set; }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string description9 { get; set; }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string description10 { get; set; }

        /// <summary>
        /// Passed to DateFormatConverter with the pattern yyyy-MM-dd. It has no ignore handling, so
        /// it is written even when left at DateTime.MinValue.
        /// </summary>
        [JsonConverter(typeof(DateFormatConverter), "yyyy-MM-dd")]
        public DateTime expectedDeliveryDate { get; set; }

        /// <summary>
        /// Has no initial value, so it stays null and is left out until set; "0" is also dropped.
        /// </summary>
        [DefaultValue("0")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string orderPriceUnitID { get; set; }

        int denominator;

        /// <summary>
        /// The private getter keeps Denominator itself out of the JSON; only the fraction it builds
        /// is written.
        /// </summary>
        public int Denominator
        {
            private get { return denominator; }
            set
            {
                denominator = value;
                // Only positive values rebuild the fraction as 1 over the value; for example,
                // Denominator = 4 gives numerator 1 and denominator 4. Zero or a negative number
                // is stored but leaves the fraction as it was, so a new object keeps 0/0.
                if (value > 0)
                {
                    orderUnitToOrderPriceUnitFraction.denominator = value;
                    orderUnitToOrderPriceUnitFraction.numerator = 1;
                }
            }
        }

        /// <summary>
        /// Json.NET calls this by naming convention. A denominator of 0, as in a new object, leaves
        /// the whole fraction out.
        /// </summary>
        public bool ShouldSerializeorderUnitToOrderPriceUnitFraction()
        {
            return orderUnitToOrderPriceUnitFraction.denominator > 0;
        }
        public OrderUnitToOrderPriceUnitFraction orderUnitToOrderPriceUnitFraction { get; set; } = new OrderUnitToOrderPriceUnitFraction();

        public int positionNum { get; set; }

        public string purchaseOrderID { get; set; }

        /// <summary>
        /// Starts at "1", which differs from the declared default "0", so it is written unless set
        /// to "0" or null.
        /// </summary>
        [DefaultValue("0")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string orderUnitID { get; set; } = "1";

        /// <summary>
        /// The declared default is the string "0" while the value is an int starting at 1, so the
        /// initial value does not match the default and is written.
        /// </summary>
        [DefaultValue("0")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int priceUnit { get; set; } = 1;

        /// <summary>
        /// Starts equal to its declared default "-1", so it is omitted until another id is set.
        /// </summary>
        [DefaultValue("-1")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string priceUnitID { get; set; } = "-1";

        [DefaultValue("0")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public double quantity { get; set; }

        [DefaultValue("0")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public double totalPrice { get; set; }

        [DefaultValue("0")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public double unitPrice { get; set; }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string taxCode { get; set; }

        [DefaultValue("0")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public double taxRate { get; set; }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string vatID { get; set; }

        [DefaultValue("0")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public double discount { get; set; }
        public string docType { private get; set; }
        public bool noDelivery
        {
            // Only an exact "S" sets noDelivery; null or any other type gives false.
            get { return docType == "S"; }
        }

        /// <summary>
        /// Unlike the other write-only texts, this one has a JsonProperty attribute, which lets
        /// Json.NET use the private getter. docStatus is therefore written back when it is neither
        /// null nor empty.
        /// </summary>
        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string docStatus { private get; set; }
        public string canceled { private get; set; }

        /// <summary>
        /// Needs both texts. For example, docStatus "C" with canceled "N" is complete, while "C"
        /// with canceled null or "Y" is not.
        /// </summary>
        public bool deliveryComplete
        {
            get { return docStatus == "C" && canceled == "N"; }
        }
        /// <summary>
        /// Has no ignore handling, so every position writes this type, "NORMAL_POSITION" by
        /// default.
        /// </summary>
        public string purchaseOrderPositionType { get; set; } = "NORMAL_POSITION";

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string generalLedgerAccountID { get; set; }

        string revisionNumber;

        public string RevisionNumber
        {
            private get { return revisionNumber; }
            set
            {
                revisionNumber = value;
                // Null or empty leaves drawings untouched. Otherwise the first call creates the
                // single Drawing and a later call overwrites drawings[0], so RevisionNumber and
                // VendorNumber fill the same entry in either order. For example, VendorNumber "D7"
                // then RevisionNumber "B" give one Drawing with both fields set.
                if (!string.IsNullOrEmpty(value))
                {
                    if (drawings.Count == 0)
                    {
                        drawings.Add(new Drawing { drawing_revision_number = value });
                    }
                    else
                    {
                        drawings[0].drawing_revision_number = value;
                    }
                }
            }
        }

        string vendorNumber;

        public string VendorNumber
        {
            private get { return vendorNumber; }
            set
            {
                vendorNumber = value;
                // The vendor number is stored as drawing_number of the shared first Drawing,
                // following the same create-or-update rule as RevisionNumber.
                if (!string.IsNullOrEmpty(value))
                {
                    if (drawings.Count == 0)
                    {
                        drawings.Add(new Drawing { drawing_number = value });
                    }
                    else
                    {
                        drawings[0].drawing_number = value;
                    }
                }
            }
        }
        public List<Drawing> drawings { get; set; } = new List<Drawing>();

        /// <summary>
        /// Json.NET convention method; an empty list, as when neither number was set, keeps
        /// drawings out of the JSON.
        /// </summary>
        public bool ShouldSerializedrawings()
        {
            return drawings.Count > 0;
        }
    }
    /// <summary>
    /// Entry in drawings. Each field is omitted from the JSON when null or empty, so a Drawing made
    /// from only one number writes only that field.
    /// </summary>
    public class Drawing
    {
        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string drawing_number { get; set; }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string drawing_revision_number { get; set; }
    }
}
