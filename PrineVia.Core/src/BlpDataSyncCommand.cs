/*
 * Describes a sync request for the BlpSync route, with switches for full or initial export, linked
 * objects and update-date checks, plus which objects to sync.
 */
using PrineVia.Global;
using PrineVia.Standalone;
using Newtonsoft.Json;

namespace PrineVia.Core
{
    public class BlpDataSyncCommand : CommandBase
    {
        public const string Route = "api/DMS/BlpSync";

        public override string ApiRoute => Route;

        public bool FullExport { get; set; }

        public bool InitialSync { get; set; }

        /// <summary>
        /// Defaults to true, unlike the other switches, so linked objects are exported unless a
        /// caller turns this off.
        /// </summary>
        public bool ExportLinkedObjects { get; set; } = true;

        public bool CheckUpdateDate { get; set; }

        public BlpSyncObjects SyncObjects { get; set; }

        public string SyncObjectString { get; set; }

        /// <summary>
        /// Create sets only three properties, so ExportLinkedObjects stays true, CheckUpdateDate
        /// false and SyncObjectString null.
        /// </summary>
        public static BlpDataSyncCommand Create(bool fullExport, BlpSyncObjects syncObjects, bool initialSync = false) => new BlpDataSyncCommand()
        {
            FullExport = fullExport,
            SyncObjects = syncObjects,
            InitialSync = initialSync
        };
    }
}
