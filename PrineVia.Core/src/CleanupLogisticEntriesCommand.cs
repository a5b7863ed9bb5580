namespace PrineVia.Core
{
    /// <summary>
    /// Command to cleanup old logistic entries.
    /// </summary>
    public class CleanupLogisticEntriesCommand : CommandBase
    {
        /// <summary>
        /// The API route for this command.
        /// </summary>
        public const string Route = "api/Post/CleanUpPendingLogisticEntries";

        /// <summary>
        /// Gets the API route for this command.
        /// </summary>
        public override string ApiRoute => Route;

        /// <summary>
        /// Number of weeks to keep completed entries before cleanup.
        /// Default is 4 weeks.
        /// </summary>
        public int WeeksForCleanup { get; set; } = 4;

        /// <summary>
        /// Factory method for creating the command.
        /// </summary>
        public static CleanupLogisticEntriesCommand Create(int weeksForCleanup)
        {
            return new CleanupLogisticEntriesCommand
            {
                WeeksForCleanup = weeksForCleanup
            };
        }
    }
}
