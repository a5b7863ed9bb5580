/*
 * Models a message party as name and address plus contact, bank details and several references,
 * and defines the reference types it uses. References build on a base with a qualifier and an
 * identifier, add a date, and specialise into two subtypes. One subtype reads three values out of
 * its identifier text split at '>' and '+'. Internal factories produce references with preset
 * qualifiers for the message builder.
 */
using System.Collections.Generic;
// ReSharper disable UnusedAutoPropertyAccessor.Global

namespace PrineVia.Global
{
    /// <summary>
    /// OtherReferences starts null, and SetSupplier creates the list on first use.
    /// </summary>
    public class Party_Dto : NameAndAddress_Dto
    {
        public Contact_Dto Contact { get; set; }

        public FinancialInstitutionInformation_Dto FinancialInstitutionInformation { get; set; }
        
        public ReferenceAndDate_Dto GovernmentReferenceNumber { get; set; }

        public ReferenceAndDate_Dto VatRegistrationNumber { get; set; }

        public OcrReferenceAndDate_Dto OcrReferenceNumber { get; set; }

        public QRReferenznumberAndDate_Dto QrReferenceNumber { get; set; }

        public List<ReferenceAndDate_Dto> OtherReferences { get; set; }

    }

    /// <summary>
    /// Adds no members; only its type tells it apart from a plain ReferenceAndDate_Dto.
    /// </summary>
    public class QRReferenznumberAndDate_Dto : ReferenceAndDate_Dto
    {
    }

    public class OcrReferenceAndDate_Dto : ReferenceAndDate_Dto
    {
        /// <summary>
        /// Both text properties return "" unless the identifier holds '&gt;' and '+'. They then
        /// take the segment between the first and second '&gt;' and split it at '+', so
        /// "AB&gt;123+456&gt;" gives "123" here and "456" below. A '+' that appears only before the
        /// first '&gt;' passes the check but makes ESR_Teilnehmer throw IndexOutOfRangeException.
        /// </summary>
        public string ESR_Nummer => string.IsNullOrEmpty(Identifier) || !Identifier.Contains(">") || !Identifier.Contains("+") ? "" : Identifier.Split('>')[1].Split('+')[0].Trim();

        public string ESR_Teilnehmer => string.IsNullOrEmpty(Identifier) || !Identifier.Contains(">") || !Identifier.Contains("+") ? "" : Identifier.Split('>')[1].Split('+')[1].Trim();

        public decimal ESR_Betrag {
            get
            {
                // Uses the same guard as the text properties, so without both separators the
                // amount is zero rather than an exception.
                if (string.IsNullOrEmpty(Identifier) || !Identifier.Contains(">") || !Identifier.Contains("+")) return decimal.Zero;

                // Takes ten characters from index 2 of the text before '>', as whole units of one
                // hundredth. For example, "0000012550" gives 125.50. Non-digits throw, a text shorter
                // than 12 characters gives zero, and parsing follows the current culture.
                var prefix = Identifier.Split('>')[0];
                if (prefix.Length < 12) return decimal.Zero;
                var value = decimal.Parse(prefix.Substring(2, 10));
                return value / 100;
            }
        }
    }

    public class ReferenceAndDate_Dto : Reference_Dto
    {
        public DateTimePeriod_Dto Date { get; set; }
    }

    public class Reference_Dto
    {
        public string CodeQualifier { get; set; }

        public string Identifier { get; set; }

        public string DocumentLineIdentifier { get; set; }

        public string ReferenceVersionIdentifier { get; set; }

        public string RevisionIdentifier { get; set; }

        /// <summary>
        /// Each factory sets only the qualifier and the identifier, leaving the line, version and
        /// revision fields null.
        /// </summary>
        internal static Reference_Dto OrderReferenz(string value)
        {
            return new Reference_Dto
            {
                CodeQualifier = "ON",
                Identifier = value,
            };
        }

        internal static Reference_Dto DeliveryNoteNumber(string value)
        {
            return new Reference_Dto
            {
                CodeQualifier = "DQ",
                Identifier = value,
            };
        }

        internal static Reference_Dto CarrierTrackingNumber(string value)
        {
            return new Reference_Dto
            {
                CodeQualifier = "CN",
                Identifier = value,
            };
        }

        internal static Reference_Dto UltimateConsigneeReferenceNumber(string value)
        {
            return new Reference_Dto
            {
                CodeQualifier = "UC",
                Identifier = value,
            };
        }

        internal static Reference_Dto ReferenceNumber(string codeQualifier, string value)
        {
            return new Reference_Dto
            {
                CodeQualifier = codeQualifier,
                Identifier = value,
            };
        }

        /// <summary>
        /// A null identifier gives an empty string, and surrounding spaces are trimmed.
        /// </summary>
        public override string ToString() => (Identifier ?? "").Trim();
    }
}
