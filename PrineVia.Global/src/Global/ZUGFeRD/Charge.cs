/*
 * Base for charges: an amount paired with a Tax.
 */
namespace PrineVia.Global.ZUGFeRD
{
    public abstract class Charge
    {
        public Tax Tax { get; set; }

        public decimal Amount { get; set; }
    }
}
