namespace PrineVia.Core
{
    /// <summary>
    /// Command to adjust the quantity of a production order position.
    /// </summary>
    public class ProductionOrderAdjustQuantityCommand : CommandBase
    {
        /// <summary>
        /// The API route for this command.
        /// </summary>
        public const string Route = "api/ProductionOrder/AdjustQuantity";

        /// <summary>
        /// Gets the API route for this command.
        /// </summary>
        public override string ApiRoute => Route;

        /// <summary>
        /// The document entry of the production order.
        /// </summary>
        public int DocEntry { get; set; }

        /// <summary>
        /// The position number to adjust. Default is -1.
        /// </summary>
        public int PosNumber { get; set; } = -1;

        /// <summary>
        /// The quantity to set.
        /// </summary>
        public double Quantity { get; set; }

        /// <summary>
        /// Factory method for creating the command.
        /// </summary>
        public static ProductionOrderAdjustQuantityCommand Create(int docEntry, int posNumber, double quantity)
        {
            return new ProductionOrderAdjustQuantityCommand
            {
                DocEntry = docEntry,
                PosNumber = posNumber,
                Quantity = quantity
            };
        }
    }
}
