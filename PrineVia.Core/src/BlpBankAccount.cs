/*
 * Carries one bank account for Newtonsoft.Json output, with the account id and IBAN dropped from
 * the JSON when unset.
 */
using Newtonsoft.Json;
using System.ComponentModel;

namespace PrineVia.Core
{ 

    public class BlpBankAccount
    {
        /// <summary>
        /// Left out of the JSON when null or "0"; name, BIC, SWIFT and accountNumber are always
        /// written, null included.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        [DefaultValue("0")]
        public string accountId { get; set; }
        public string name { get; set; }
        public string BIC { get; set; }
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        [DefaultValue("")]
        public string IBAN { get; set; }
        public string SWIFT { get; set; }
        public string accountNumber { get; set; }
    }

}
