/*
 * Request for the RecSolution pending-document check, carrying the folder path that its route
 * works with.
 */
namespace PrineVia.Core
{
    public class CheckForPendingRecSolutionDocumentsCommand : CommandBase
    {
        public const string Route = "api/ZalraRia/CheckForPendingRecSolutionDocuments";

        public override string ApiRoute => Route;

        /// <summary>
        /// As with any DefaultValue attribute, this path is descriptive only, and the property is
        /// null until it is assigned.
        /// </summary>
        [System.ComponentModel.DefaultValue(@"C:\PrineVia.Customer\io\RecSol\inbound")] 
        public string DocumentExportPath { get; set; }

        public static CheckForPendingRecSolutionDocumentsCommand Create(string documentExportPath) => new CheckForPendingRecSolutionDocumentsCommand()
        {
            DocumentExportPath = documentExportPath
        };
    }
}
