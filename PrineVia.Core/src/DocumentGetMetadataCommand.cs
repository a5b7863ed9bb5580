/*
 * Request for a document's metadata, keyed by participant partner id and document id, with an
 * optional voucher number.
 */
namespace PrineVia.Core
{
    public class DocumentGetMetadataCommand : CommandBase
    {
        public const string Route = "api/ZalraRia/DocumentGetMetadata";

        public override string ApiRoute => Route;

        public string ParticipantPartnerId { get; set; }

        public string DocumentId { get; set; }

        public string VoucherNumber { get; set; }

        /// <summary>
        /// voucherNumber defaults to null, so a call with two arguments leaves VoucherNumber unset.
        /// </summary>
        public static DocumentGetMetadataCommand Create(string participantPartnerId, string documentId, string voucherNumber = null) => new DocumentGetMetadataCommand()
        {
            ParticipantPartnerId = participantPartnerId,
            DocumentId = documentId,
            VoucherNumber = voucherNumber
        };
    }
}
