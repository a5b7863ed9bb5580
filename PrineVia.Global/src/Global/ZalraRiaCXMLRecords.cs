/*
 * Money, tax and contact shapes in which every nested object property starts as a new empty
 * instance. Callers can fill Amount, Detail or Address members at once without a null check.
 */
namespace PrineVia.Global
{

    public class CXmlTax
    {
        public string Description { get; set; }
        public CXmlMoney Amount { get; set; } = new CXmlMoney();
        public CXmlTaxDetail Detail { get; set; } = new CXmlTaxDetail();
    }
    public class CXmlTaxDetail
    {
        public string Prupose { get; set; }
        public string Category { get; set; }
        /// <summary>
        /// Plain decimal with no range check, and nothing here ties it to TaxableAmount or
        /// TaxAmount.
        /// </summary>
        public decimal PercentageRate { get; set; }
        public CXmlMoney TaxableAmount { get; set; } = new CXmlMoney();
        public CXmlMoney TaxAmount { get; set; } = new CXmlMoney();
    }
    public class CXmlContact
    {
        public string AddressId { get; set; }
        public string Role { get; set; }
        public string Name { get; set; }
        public int SapId { get; set; }
        public string NotFoundContact { get; set; }
        public string Email { get; set; }
        public CXmlPostalAddress Address { get; set; } = new CXmlPostalAddress();
    }
    public class CXmlMoney
    {
        public string Currency { get; set; }
        public decimal Amount { get; set; }
        public string AlternateCurrency { get; set; }
        /// <summary>
        /// Nullable, unlike Amount, so a missing alternate value stays distinct from zero.
        /// </summary>
        public decimal? AlternateAmount { get; set; }
    }
}
