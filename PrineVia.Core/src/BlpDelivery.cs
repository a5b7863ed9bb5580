/*
 * Delivery header record. The status text is read in but appears only as the cleared flag, true
 * for exactly "C", and deliveryDate is handled by DateFormatConverter with a yyyy-MM-dd pattern.
 */
using Newtonsoft.Json;
using System;

namespace PrineVia.Core
{
    public class BlpDelivery
    {
        public string id { get; set; }
        public int idInt { get; set; }
        public string docStatus { private get; set; }
        public bool cleared
        {
            get { return docStatus == "C"; }
        }

        public string currency { get; set; }


        [JsonConverter(typeof(DateFormatConverter), "yyyy-MM-dd")]
        public DateTime deliveryDate { get; set; }

        public string description { get; set; }
        public string documentNumber { get; set; }

        public string partnerID { get; set; }
    }
}
