/*
 * Request to download one document, identified by a participant partner id and a document id,
 * which Create copies as given.
 */
namespace PrineVia.Core
{
    public class DocumentDownloadCommand : CommandBase
    {
        public const string Route = "api/ZalraRia/DocumentDownload";

        public override string ApiRoute => Route;

        public string ParticipantPartnerId { get; set;}

        public string DocumentId { get; set; }

        public static DocumentDownloadCommand Create(string participantPartnerId, string documentId) => new DocumentDownloadCommand()
        {
            ParticipantPartnerId = participantPartnerId,
            DocumentId = documentId
        };
    }
}
