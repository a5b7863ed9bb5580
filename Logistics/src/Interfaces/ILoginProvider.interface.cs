using Logistics.Services;

namespace Logistics.Interfaces;

public interface ILoginProvider
{
    /// <summary>
    /// Only to be used if AuthState.IsLoggedIn is true
    /// </summary>
    Task<(ValidAccessTokenEnum, OidAuthState)> RefreshAuthStateAsync();
    Task<OidAuthState> LoginAsync();
}
