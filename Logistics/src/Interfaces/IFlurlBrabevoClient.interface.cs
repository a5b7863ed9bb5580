/*
 * Extends a Flurl client with an auth state and a typed Call that sends a request object to a
 * route, with flags for retry and lock handling.
 */
using Flurl.Http;
using Logistics.Services;

namespace Logistics.Interfaces;

public interface IFlurlBrabevoClient : IFlurlClient
{
    OidAuthState AuthState { get; }
    Task<TRes> Call<TRes>(string route, object request, bool retryAllowed = true, bool respectLock = true);
}
