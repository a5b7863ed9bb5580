
/*
 * Names the API route for the command that creates the change history user table, through a
 * parameterless factory.
 */
namespace PrineVia.Core
{
    public class CreateChangeHistoryUserTableCommand : CommandBase
    {
        public const string Route = "api/SystemHana/CreateChangeHistoryUserTable";

        public override string ApiRoute => Route;

        public static CreateChangeHistoryUserTableCommand Create()
        {
            return new CreateChangeHistoryUserTableCommand();
        }
    }
}
