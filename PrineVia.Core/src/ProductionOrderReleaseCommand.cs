using System.Linq;

namespace PrineVia.Core
{
    /// <summary>
    /// Command to release a production order.
    /// </summary>
    public class ProductionOrderReleaseCommand : CommandBase
    {
        /// <summary>
        /// The API route for this command.
        /// </summary>
        public const string Route = "api/ProductionOrder/Release";

        /// <summary>
        /// Gets the API route for this command.
        /// </summary>
        public override string ApiRoute => Route;

        /// <summary>
        /// The document entry of the production order to release.
        /// </summary>
        public int DocEntry { get; set; }

        /// <summary>
        /// Factory method for creating the command.
        /// </summary>
        public static ProductionOrderReleaseCommand Create(int docEntry)
        {
            return new ProductionOrderReleaseCommand
            {
                DocEntry = docEntry
            };
        }
    }

    /// <summary>
    /// Response from releasing a production order.
    /// </summary>
    public class ProductionOrderReleaseResponse : SingleResponse<string>
    {
    }
}
