/*
 * Request that names the folder the pending e-document check on its route works with.
 */
namespace PrineVia.Core
{
    public class CheckForPendingEDocumentsCommand : CommandBase
    {
        public const string Route = "api/ZalraRia/CheckForPendingEDocuments";

        public override string ApiRoute => Route;

        /// <summary>
        /// DefaultValue only records metadata and does not assign the property, so it stays null
        /// unless Create or the caller sets it.
        /// </summary>
        [System.ComponentModel.DefaultValue(@"C:\PrineVia.Test\io\EDoc")]
        public string DocumentExportPath { get; set; }

        public static CheckForPendingEDocumentsCommand Create(string documentExportPath) => new CheckForPendingEDocumentsCommand()
        {
            DocumentExportPath = documentExportPath
        };
    }
}
