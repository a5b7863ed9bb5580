/*
 * Request carrying the same invoice header fields and Document_Lines items as the invoice-add
 * command, sent to the RecSolution inbound-files route.
 */
using System.Collections.Generic;

namespace PrineVia.Core
{
    public class ZalraRiaGetRecSolutionInvoiceInboundFilesCommand : CommandBase
    {
        public const string Route = "api/ZalraRia/GetRecSolutionInvoiceInboundFiles";

        public override string ApiRoute => Route;

        public int ObjectType { get; set; }

        public string DocDate { get; set; }

        public string DocDueDate { get; set; }

        public string CardCode { get; set; }

        public string NumAtCard { get; set; }

        public string DocCurrency { get; set; }

        public string RSID { get; set; }

        /// <summary>
        /// Unlike InvoiceAddCommand, this list has no initializer, so it is null unless Create or
        /// the caller sets it; Create stores the caller's list reference without copying it.
        /// </summary>
        public List<Document_Lines> ItemLines { get; set; }

        /// <summary>
        /// The parameters match InvoiceAddCommand.Create in order and type, so one set of arguments
        /// can build either command.
        /// </summary>
        public static ZalraRiaGetRecSolutionInvoiceInboundFilesCommand Create(int objType, string docDate, string docDueDate, string cardCode, string numAtCard, string docCurrency, string rsid, List<Document_Lines> itemLines) => new ZalraRiaGetRecSolutionInvoiceInboundFilesCommand()
        {
            ObjectType = objType,
            DocDate = docDate,
            DocDueDate = docDueDate,
            CardCode = cardCode,
            NumAtCard = numAtCard,
            DocCurrency = docCurrency,
            RSID = rsid,
            ItemLines = itemLines
        };
    }
}
