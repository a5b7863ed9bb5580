/*
 * Pairs a foreign unit id and an integer ratio with a denominator/numerator fraction that is
 * created along with each new ratio object.
 */
using Newtonsoft.Json;

namespace PrineVia.Core
{
    public class BlpForeignToStockkeepingUnitFraction
    {
        public int denominator { get; set; }

        public int numerator { get; set; }
    }

    public class BlpForeignToStockkeepingUnitRatio
    {
        public int foreignToStockkeepingUnitRatio { get; set; }
        public string foreignUnitID { get; set; }
        public BlpForeignToStockkeepingUnitFraction foreignToStockkeepingUnitFraction { get; set; } = new BlpForeignToStockkeepingUnitFraction();
    }
}
