/*
 * Invoice line record that links an invoice to its article, delivery note position, purchase order
 * position and accounting targets. Optional ids and texts are left out of the JSON when they are
 * null or empty. The two status texts are read in but appear only as the cleared and deleted
 * flags.
 */
using Newtonsoft.Json;
using System.ComponentModel;

namespace PrineVia.Core
{
    public class BlpInvoicePosition
    {
        public string id { get; set; }

        /// <summary>
        /// Left out of the JSON when it is 0, the declared default.
        /// </summary>
        [DefaultValue(0)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int idInt { get; set; }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string articleID { get; set; }

        public string clearedText { private get; set; }

        public bool cleared
        {
            get { return clearedText == "Y"; }
        }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string costCenterID { get; set; }
        /// <summary>
        /// Write-only status text. Its private getter keeps it out of the output, so only the
        /// derived deleted flag is written.
        /// </summary>
        public string deletedText { private get; set; }

        public bool deleted
        {
            // Both "Y" and "C" count as deleted, while cleared accepts only "Y". For example, "C"
            // gives deleted true, and "N" or null gives false.
            get { return deletedText == "Y" || deletedText == "C"; }
        }

        public string deliveryNotePositionID { get; set; }
        public string description { get; set; }
        public double discount { get; set; }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string generalLedgerAccountID { get; set; }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string internalOrderID { get; set; }

        public string invoiceID { get; set; }
        public int positionNum { get; set; }

        [DefaultValue(0)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public double priceUnit { get; set; }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string priceUnitId { get; set; }

        public string purchaseOrderPositionID { get; set; }
        /// <summary>
        /// quantity, totalPrice and unitPrice have no ignore handling, so they are written even
        /// when 0.
        /// </summary>
        public double quantity { get; set; }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string salesOrderID { get; set; }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string salesOrderPositionID { get; set; }

        /// <summary>
        /// Written under the JSON name "type" with no ignore handling, so every position carries
        /// it; the value is "INVOICE_POSITION_MM" unless changed.
        /// </summary>
        [JsonProperty("type")]
        public string invoicePositionType { get; set; } = "INVOICE_POSITION_MM";
        public double totalPrice { get; set; }

        [DefaultValue("")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string unit { get; set; }

        /// <summary>
        /// The initial "1" differs from the declared default "0", so it is serialized; only "0" or
        /// null is omitted.
        /// </summary>
        [DefaultValue("0")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string unitID { get; set; } = "1";
        public double unitPrice { get; set; }
    }
}
