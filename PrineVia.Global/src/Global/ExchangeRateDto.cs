/*
 * Holds one exchange rate as a numeric double Value with its Base and Market strings.
 */
namespace PrineVia.Global
{
    public class ExchangeRateDto
    {
        public string Base { get; set; }
        public string Market { get; set; }
        public double Value { get; set; }
    }
}
