/*
 * Upload counterpart of the download-folder request; it has no ParticipantId and no MaxDays, but
 * the same root, path, deep, delete and file-limit settings.
 */
using PrineVia.Global;

namespace PrineVia.Core
{
    public class ZalraRiaSyncronizeUploadFolderCommand : CommandBase
    {
        public const string Route = "api/ZalraRia/SyncronizeUploadFolder";

        public override string ApiRoute => Route;

        public string ParticipantPartnerId { get; set; }

        public string RootFolder { get; set; }

        public string RelativePath { get; set; }

        public bool Deep { get; set; }

        public bool DeleteFiles { get; set; }

        public int MaxFiles { get; set; } = 10;

        /// <summary>
        /// Create cannot set this, so it remains ShowInAllDocuments unless assigned afterwards.
        /// </summary>
        public RelationTypes PreferedRelationType { get; set;} = RelationTypes.ShowInAllDocuments;

        /// <summary>
        /// maxFiles defaults to 10, the same as the property, so Create(p, root, path, false,
        /// false) gives MaxFiles 10.
        /// </summary>
        public static ZalraRiaSyncronizeUploadFolderCommand Create(string participantPartnerId, string rootFolder, string relativePath, bool deep, bool deleteFiles, int maxFiles = 10) => new ZalraRiaSyncronizeUploadFolderCommand()
        {
            ParticipantPartnerId = participantPartnerId,
            RootFolder = rootFolder,
            RelativePath = relativePath,
            Deep = deep,
            DeleteFiles = deleteFiles,
            MaxFiles = maxFiles
        };
    }
}
