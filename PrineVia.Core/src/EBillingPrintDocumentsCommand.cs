/*
 * Request for the eBilling print-documents route; it declares no fields of its own beyond the
 * route.
 */
using PrineVia.Global;
using PrineVia.Standalone;

namespace PrineVia.Core
{
    public class EBillingPrintDocumentsCommand : CommandBase
    {
        public const string Route = "api/eBilling/PrintDocuments";

        public override string ApiRoute => Route;

        public static EBillingPrintDocumentsCommand Create() => new EBillingPrintDocumentsCommand();
    }
}
