/*
 * Request for the next file download, scoped by mandator id and folder, with switches for deep
 * search and file deletion and a MaxDays limit.
 */
namespace PrineVia.Core
{
    public class ZalraRiaDownloadNextFileCommand : CommandBase
    {
        public const string Route = "api/ZalraRia/DownloadNextFile";

        public override string ApiRoute => Route;

        public string MandatorId { get; set; }

        public string Folder { get; set; }

        public bool Deep { get; set; }

        /// <summary>
        /// Without Create, DeleteFiles is false and MaxDays is 14; Create has no defaults, so all
        /// five values must be given.
        /// </summary>
        public bool DeleteFiles { get; set; } = false;

        public int MaxDays { get; set; } = 14;

        public static ZalraRiaDownloadNextFileCommand Create(string mandatorId, string folder, bool deep, bool deleteFiles, int maxDays) => new ZalraRiaDownloadNextFileCommand()
        {
            MandatorId = mandatorId,
            Folder = folder,
            Deep = deep,
            DeleteFiles = deleteFiles,
            MaxDays = maxDays
        };
    }
}
