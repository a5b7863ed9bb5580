using System.Linq;

namespace PrineVia.Core
{
    /// <summary>
    /// Command to process pending logistic entries.
    /// </summary>
    public class ProcessLogisticEntriesCommand : CommandBase
    {
        /// <summary>
        /// The API route for this command.
        /// </summary>
        public const string Route = "api/Post/CheckPendingLogisticEntries";

        /// <summary>
        /// Gets the API route for this command.
        /// </summary>
        public override string ApiRoute => Route;

        /// <summary>
        /// Number of entries to process in a batch.
        /// </summary>
        public int AmountToProceed { get; set; } = 10;

        /// <summary>
        /// Number of retry attempts.
        /// </summary>
        public int AmountOfTrys { get; set; } = 10;

        /// <summary>
        /// Whether to process picklist entries instead of logistic entries.
        /// </summary>
        public bool IsPicklist { get; set; } = false;

        /// <summary>
        /// Factory method for creating the command.
        /// </summary>
        public static ProcessLogisticEntriesCommand Create(int amountToProceed, int amountOfTrys, bool isPicklist)
        {
            return new ProcessLogisticEntriesCommand
            {
                AmountToProceed = amountToProceed,
                AmountOfTrys = amountOfTrys,
                IsPicklist = isPicklist
            };
        }
    }

    /// <summary>
    /// Response from processing logistic entries.
    /// </summary>
    public class ProcessLogisticEntriesResponse : ResponseBase
    {
        /// <summary>
        /// The document entry that was processed.
        /// </summary>
        public int DocEntry { get; set; }

        /// <summary>
        /// The package number.
        /// </summary>
        public int PackageNumber { get; set; }

        /// <summary>
        /// The tracking number.
        /// </summary>
        public string? TrackingNumber { get; set; }

        /// <summary>
        /// Factory method for creating successful response.
        /// </summary>
        public static ProcessLogisticEntriesResponse Create(int docEntry, int packageNumber)
        {
            return new ProcessLogisticEntriesResponse
            {
                DocEntry = docEntry,
                PackageNumber = packageNumber
            };
        }
    }
}
