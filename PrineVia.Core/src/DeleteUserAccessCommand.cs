/*
 * Holds two requests for the service user-access routes. The delete request identifies an entry by
 * SAP company and SAP user number. The create request takes the same key plus profile, invitation
 * and appearance data.
 */
using PrineVia.Global;
using PrineVia.Standalone;

namespace PrineVia.Core
{
    /// <summary>
    /// Command to delete UserAccess
    /// </summary>
    public class DeleteUserAccessCommand : CommandBase
    {
        public const string Route = "api/Service/DeleteUserAccess";

        public override string ApiRoute => Route;

        public string SapCompany { get; set; }

        public int SapUser { get; set; }

        public static DeleteUserAccessCommand Create(string sapCompany, int sapUser) => new DeleteUserAccessCommand()
        {
            SapCompany = sapCompany,
            SapUser = sapUser
        };
    }

    /// <summary>
    /// Create request for user access; besides the company and user key it carries name, contact,
    /// subscription, host, access and branding fields, and an SMS invitation switch.
    /// </summary>
    public class CreateUserAccessCommand : CommandBase
    {
        public const string Route = "api/Service/CreateUserAccess";

        public override string ApiRoute => Route;

        public string SapCompany { get; set; }

        public int SapUser { get; set; }

        public string SapUserName { get; set; }

        public string InvitationCode { get; set; }

        public string GivenName { get; set; }

        public string FamilyName { get; set; }

        public string Email { get; set; }

        public string PhoneNumber { get; set; }

        public string Subscriptions { get; set; }

        public string Host { get; set; }

        public string Access { get; set; }

        public string BackColor { get; set; }

        public string Branding { get; set; }

        public string Theme { get; set; }

        public bool SendInvitationSMS { get; set; }

        /// <summary>
        /// Like the delete factory, this Create fills only the company and user, so every other
        /// string stays null and SendInvitationSMS stays false until the caller sets them.
        /// </summary>
        public static CreateUserAccessCommand Create(string sapCompany, int sapUser) => new CreateUserAccessCommand()
        {
            SapCompany = sapCompany,
            SapUser = sapUser
        };
    }
}
