using System.Linq;

namespace PrineVia.Core
{
    /// <summary>
    /// Command to generate an address label.
    /// This is a comprehensive command with all possible address and routing options.
    /// </summary>
    public class GenerateAddressLabelCommand : CommandBase
    {
        /// <summary>
        /// The API route for this command.
        /// </summary>
        public const string Route = "api/Post/GenerateAddressLabel";

        /// <summary>
        /// Gets the API route for this command.
        /// </summary>
        public override string ApiRoute => Route;

        /// <summary>
        /// Use address from the request payload.
        /// </summary>
        public bool UseAddressFromPayload { get; set; }

        /// <summary>
        /// Use branch sender address.
        /// </summary>
        public bool UseBranchSenderAddress { get; set; }

        /// <summary>
        /// Use return request sender address.
        /// </summary>
        public bool UseReturnRequestSenderAddress { get; set; }

        /// <summary>
        /// Use stock transfer address.
        /// </summary>
        public bool UseStockTransferAddress { get; set; }

        /// <summary>
        /// Whether this is a picklist entry.
        /// </summary>
        public bool IsPicklist { get; set; }

        /// <summary>
        /// Number of labels to generate. Default is 1.
        /// </summary>
        public int Amount { get; set; } = 1;

        /// <summary>
        /// Franking license number.
        /// </summary>
        public string? FrankingLicense { get; set; }

        /// <summary>
        /// Recipient street name.
        /// </summary>
        public string? Street { get; set; }

        /// <summary>
        /// Recipient postal code.
        /// </summary>
        public string? ZipCode { get; set; }

        /// <summary>
        /// Recipient city.
        /// </summary>
        public string? City { get; set; }

        /// <summary>
        /// Recipient country code.
        /// </summary>
        public string? Country { get; set; }

        /// <summary>
        /// Domicile post office identifier.
        /// </summary>
        public string? DomicilePostOffice { get; set; }

        /// <summary>
        /// Recipient company name (for business addresses).
        /// </summary>
        public string? CompanyName { get; set; }

        /// <summary>
        /// Recipient first name.
        /// </summary>
        public string? FirstName { get; set; }

        /// <summary>
        /// Recipient last name.
        /// </summary>
        public string? LastName { get; set; }

        /// <summary>
        /// Recipient language preference.
        /// </summary>
        public string? Language { get; set; }

        /// <summary>
        /// Service code.
        /// </summary>
        public string? ServiceCode { get; set; }

        /// <summary>
        /// Document number from SAP.
        /// </summary>
        public string? DocNum { get; set; }

        /// <summary>
        /// Document entry from SAP.
        /// </summary>
        public int DocEntry { get; set; }

        /// <summary>
        /// Second line of address.
        /// </summary>
        public string? Address2 { get; set; }

        /// <summary>
        /// Third line of address.
        /// </summary>
        public string? Address3 { get; set; }

        /// <summary>
        /// Package number for packlists.
        /// </summary>
        public int PackageNumber { get; set; }

        /// <summary>
        /// Free text for special handling.
        /// </summary>
        public string? FreeText { get; set; }

        /// <summary>
        /// Recipient title (Mr., Mrs., Dr., etc.).
        /// </summary>
        public string? Title { get; set; }

        /// <summary>
        /// Address suffix.
        /// </summary>
        public string? AddressSuffix { get; set; }

        /// <summary>
        /// House number.
        /// </summary>
        public string? HouseNo { get; set; }
    }

    /// <summary>
    /// Response from generating an address label.
    /// </summary>
    public class GenerateAddressLabelResponse : ResponseBase
    {
        /// <summary>
        /// The document entry from SAP.
        /// </summary>
        public int DocEntry { get; set; }

        /// <summary>
        /// The document number from SAP.
        /// </summary>
        public string? DocNum { get; set; }

        /// <summary>
        /// Path to the exported label file.
        /// </summary>
        public string? ExportPath { get; set; }

        /// <summary>
        /// The tracking number.
        /// </summary>
        public string? TrackingNumber { get; set; }

        /// <summary>
        /// Factory method for creating successful response.
        /// </summary>
        public static GenerateAddressLabelResponse Create(int docEntry)
        {
            return new GenerateAddressLabelResponse
            {
                DocEntry = docEntry
            };
        }
    }
}
