
/*
 * Names the API route for the command that creates the mobile user table, through a parameterless
 * factory.
 */
namespace PrineVia.Core
{
    public class CreateMobileUserTableCommand : CommandBase
    {
        public const string Route = "api/SystemHana/CreateMobileUserTable";

        public override string ApiRoute => Route;

        public static CreateMobileUserTableCommand Create()
        {
            return new CreateMobileUserTableCommand();
        }
    }
}
