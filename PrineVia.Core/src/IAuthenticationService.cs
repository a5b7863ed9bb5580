/*
 * Contract for getting an access token as a string, asynchronously.
 */
using System.Threading.Tasks;

namespace PrineVia.Core
{
    public interface IAuthenticationService
    {
        Task<string> GetAccessToken();
    }
}
