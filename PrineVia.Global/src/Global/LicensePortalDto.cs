/*
 * Holds an access token, host URL and system id; all three start as empty strings rather than
 * null.
 */
namespace PrineVia.Global
{
    public class LicensePortalDto
    {
        public string AccessToken { get; set; } = string.Empty;
        public string HostUrl { get; set; } = string.Empty;
        public string SystemId { get; set; }    = string.Empty;
    }
}
