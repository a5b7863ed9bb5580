namespace PrineVia.Core
{
    /// <summary>
    /// Command to create logistic user tables in SAP.
    /// Used for initial database setup.
    /// </summary>
    public class CreateLogisticUserTableCommand : CommandBase
    {
        /// <summary>
        /// The API route for this command.
        /// </summary>
        public const string Route = "api/Post/CreateLogisticUserTable";

        /// <summary>
        /// Gets the API route for this command.
        /// </summary>
        public override string ApiRoute => Route;

        /// <summary>
        /// Factory method for creating the command.
        /// </summary>
        public static CreateLogisticUserTableCommand Create()
        {
            return new CreateLogisticUserTableCommand();
        }
    }
}
