/*
 * Integer fraction filled by the BlpPurchaseOrderPosition Denominator setter; both parts start at
 * 0.
 */
namespace PrineVia.Core
{
    public class OrderUnitToOrderPriceUnitFraction
    {
        public int denominator { get; set; }

        public int numerator { get; set; }
    }
}
