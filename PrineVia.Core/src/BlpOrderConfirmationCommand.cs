/*
 * Pairs a request for the order-confirmation route, which defaults to 10 documents in Docuvita
 * storage, with a response type that holds a document's entry, number, voucher number and code.
 */
using PrineVia.Global;
using PrineVia.Standalone;

namespace PrineVia.Core
{
    public class BlpOrderConfirmationCommand : CommandBase
    {
        public const string Route = "api/DMS/BlpOrderConfirmation";

        public override string ApiRoute => Route;

        public int DocumentCount { get; set; } = 10;

        public DocumentStorageEnum DocumentStorage { get; set; } = DocumentStorageEnum.Docuvita;

        public static BlpOrderConfirmationCommand Create() => new BlpOrderConfirmationCommand();
    }

    public class BlpDocumentResponse : ResponseBase
    {
        /// <summary>
        /// DocEntry and DocNum are strings here, while the inventory counting response holds the
        /// same names as ints.
        /// </summary>
        public string DocEntry { get; set; }

        public string DocNum { get; set; }

        public string VoucherNumber { get; set; }

        public string DocumentCode { get; set; }
    }
}
