/*
 * Request to add a document of a given object type. It carries header dates, partner, reference,
 * currency and an RSID, plus lines that each hold a description, account code, price and currency.
 */
using System.Collections.Generic;

namespace PrineVia.Core
{
    public class InvoiceAddCommand: CommandBase
    {
        public const string Route = "api/Invoice/InvoiceAdd";

        public override string ApiRoute => Route;

        public int ObjectType { get; set; }

        /// <summary>
        /// The dates are plain strings, so their format is whatever the caller passes; nothing here
        /// parses or checks them.
        /// </summary>
        public string DocDate { get; set; }
        public string DocDueDate { get; set; }
        public string CardCode { get; set; }
        public string NumAtCard { get; set; }
        public string DocCurrency { get; set; }
        public string RSID { get; set; }
        /// <summary>
        /// Starts as an empty list, but Create replaces it with the caller's list reference, which
        /// may be null.
        /// </summary>
        public List<Document_Lines> Document_Lines { get; set; } = new List<Document_Lines>();

        public static InvoiceAddCommand Create(int objType, string docDate, string docDueDate, string cardCode, string numAtCard, string docCurrency, string rsid, List<Document_Lines> itemLines) => new InvoiceAddCommand()
        {
            ObjectType = objType,
            DocDate = docDate,
            DocDueDate = docDueDate,
            CardCode = cardCode,
            NumAtCard = numAtCard,
            DocCurrency = docCurrency,
            RSID = rsid,
            Document_Lines = itemLines
        };
    }

    public class Document_Lines
    {
        public string Description { get; set; }

        public string AcctCode { get; set; }

        public double Price { get; set; }
        public string Currency { get; set; }
    }
}
