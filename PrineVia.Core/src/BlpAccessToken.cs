/*
 * Holds an access token string, its expires_in value and its token type.
 */
namespace PrineVia.Core
{

    public class BlpAccessToken
    {
        public string access_token { get; set; }
        public int expires_in { get; set; }
        public string token_type { get; set; }
    }

}
