/*
 * Invoice header record with credit-voucher and FI flags. The docStatus text is read in but only
 * its derived cleared flag is written, true for exactly "C", and invoiceDate goes through
 * DateFormatConverter with a yyyy-MM-dd pattern.
 */
using Newtonsoft.Json;
using System;

namespace PrineVia.Core
{
    public class BlpInvoice
    {
        public string id { get; set; }
        public int intId { get; set; }
        public string docStatus { private get; set; }
        public bool cleared
        {
            get { return docStatus == "C"; }
        }

        public string currency { get; set; }
        public string description { get; set; }
        public string documentNumber { get; set; }

        [JsonConverter(typeof(DateFormatConverter), "yyyy-MM-dd")]
        public DateTime invoiceDate { get; set; }

        public string invoiceStatus { get; set; }
        public bool isCreditVoucher { get; set; }
        public bool isFiInvoice { get; set; }

        public string partnerId { get; set; }
    }
}
