/*
 * Request asking the resolve-filename route for a document's file name, keyed by participant
 * partner id and document id; Create copies both without checks.
 */
namespace PrineVia.Core
{
    public class DocumentResolveFilenameCommand : CommandBase
    {
        public const string Route = "api/ZalraRia/DocumentResolveFilename";

        public override string ApiRoute => Route;

        public string ParticipantPartnerId { get; set; }

        public string DocumentId { get; set; }

        public static DocumentResolveFilenameCommand Create(string participantPartnerId, string documentId) => new DocumentResolveFilenameCommand()
        {
            ParticipantPartnerId = participantPartnerId,
            DocumentId = documentId
        };
    }
}
