
/*
 * Names the API route for the command that creates the item attribute user table, through a
 * parameterless factory.
 */
namespace PrineVia.Core
{
    public class CreateItemAttributeUserTableCommand : CommandBase
    {
        public const string Route = "api/SystemHana/CreateItemAttributeUserTable";

        public override string ApiRoute => Route;

        public static CreateItemAttributeUserTableCommand Create()
        {
            return new CreateItemAttributeUserTableCommand();
        }
    }
}
