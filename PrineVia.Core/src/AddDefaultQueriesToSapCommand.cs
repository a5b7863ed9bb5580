namespace PrineVia.Core
{
    /// <summary>
    /// Command to add default SAP queries for logistic operations.
    /// </summary>
    public class AddDefaultQueriesToSapCommand : CommandBase
    {
        /// <summary>
        /// The API route for this command.
        /// </summary>
        public const string Route = "api/Post/AddDefaultQueriesToSap";

        /// <summary>
        /// Include stock transfer queries.
        /// </summary>
        public bool IncludeStockTransfer { get; set; }

        /// <summary>
        /// Use branch-specific queries.
        /// </summary>
        public bool UseBranch { get; set; }

        /// <summary>
        /// Gets the API route for this command.
        /// </summary>
        public override string ApiRoute => Route;
    }
}
