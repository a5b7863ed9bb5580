/*
 * Holds purchase invoice helper types: an extra cost with a name and amount, a line surcharge
 * total, a response carrying invoice and voucher numbers, and a service command variant.
 */
namespace PrineVia.Core
{
    public class PurchaseInvoiceExtraCostDms
    {
        public string Name { get; set; }
        public double Amount { get; set; }
    }

    public class PurchaseInvoiceLineSurchargesDms
    {
        public double Total { get; set; }
    }

    public class CreatePurchaseInvoiceDmsResponse : ResponseBase
    {
        public string InvoiceNo { get; set; }

        public string VoucherNumber { get; set; }
    }

    /// <summary>
    /// Declares no members, so it carries exactly what its base command defines.
    /// </summary>
    public class CreateServicePurchaseInvoiceDmsCommand : CreatePurchaseInvoiceDmsCommand
    {
    }
}
