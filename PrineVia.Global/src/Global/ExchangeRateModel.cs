/*
 * Holds an exchange rate with every field, the rate included, as text, so callers must parse rate
 * before computing with it.
 */
namespace PrineVia.Global
{ 
    public class ExchangeRateModel
    {
        public string id { get; set; }
        public string rate { get; set; }
        public string currencyCode { get; set; }
        public string currencyValue { get; set; }
    }
}
