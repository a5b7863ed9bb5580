/*
 * Request to synchronise a download folder for a participant and a partner. It gives a root folder
 * and a relative path, switches for deep traversal and deleting files, and limits on file count
 * and days.
 */
using PrineVia.Global;

namespace PrineVia.Core
{
    public class ZalraRiaSyncronizeDownloadFolderCommand : CommandBase
    {
        public const string Route = "api/ZalraRia/SyncronizeDownloadFolder";

        public override string ApiRoute => Route;

        public string ParticipantId { get; set; }

        public string ParticipantPartnerId { get; set; }

        public string RootFolder { get; set; }

        public string RelativePath { get; set; }

        public bool Deep { get; set; }

        public bool DeleteFiles { get; set; }

        public int MaxFiles { get; set; } = 10;

        public int MaxDays { get; set; } = 14;

        /// <summary>
        /// Not a Create parameter, so it stays ShowInAllDocuments unless set afterwards.
        /// </summary>
        public RelationTypes PreferedRelationType { get; set; } = RelationTypes.ShowInAllDocuments;

        /// <summary>
        /// maxFiles and maxDays default to 10 and 14, the same as the property initializers, so
        /// leaving them out of Create or building without Create gives the same limits.
        /// </summary>
        public static ZalraRiaSyncronizeDownloadFolderCommand Create(string participantId, string participantPartnerId, string rootFolder, string relativePath, bool deep, bool deleteFiles, int maxFiles = 10, int maxDays = 14) => new ZalraRiaSyncronizeDownloadFolderCommand()
        {
            ParticipantId = participantId,
            ParticipantPartnerId = participantPartnerId,
            RootFolder = rootFolder,
            RelativePath = relativePath,
            Deep = deep,
            DeleteFiles = deleteFiles,
            MaxFiles = maxFiles,
            MaxDays = maxDays
        };
    }
}
