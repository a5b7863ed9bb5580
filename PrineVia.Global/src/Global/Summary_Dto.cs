/*
 * Groups invoice totals as money amounts together with a list of tax details; the text form shows
 * the net, tax and gross amounts.
 */
using System.Collections.Generic;

namespace PrineVia.Global
{
    public class Summary_Dto
    {
        public MOA_Dto TotalInvoiceAmount { get; set; }
        public MOA_Dto TotalLineItemsAmount { get; set; }
        public MOA_Dto TotalMonetaryAmount { get; set; }
        public MOA_Dto TotalTaxAmount { get; set; }
        public MOA_Dto TotalTaxableAmount { get; set; }
        public MOA_Dto TotalAmountNetto { get; set; }
        public List<TaxDetails_Dto> Taxes { get; set; }

        public override string ToString()
        {
            // Reads Amount from three totals directly, so this throws NullReferenceException if
            // any of them is null.
            return $"Netto {TotalAmountNetto.Amount}, Tax {TotalTaxAmount.Amount}, Brutto {TotalInvoiceAmount.Amount}";
        }
    }
}
