/*
 * Declares the asynchronous operations for authenticating against an API, obtaining, validating
 * and refreshing tokens, and fetching a file stream.
 */
using System.IO;
using System.Threading.Tasks;
using IdentityModel.Client;
using PrineVia.Core.Dtos;

namespace PrineVia.Core.Interface;

public interface ICksApiService
{
    Task AuthenticateCksApi(string apiBaseUrl);
    Task<TokenResponse> GetInitialAuthToken();
    Task ValidateToken();
    Task RefreshToken();
    Task<Stream> GetFileFromApi(string database, string docEntry, string docType, string archiveId);
}
