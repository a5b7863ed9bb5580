/*
 * Declares an asynchronous license check by app name returning a bool; tenant and installation id
 * are optional.
 */
using System.Threading;
using System.Threading.Tasks;

namespace PrineVia.Core.Interface;

public interface ILicensePortalLicenseChecker
{
    Task<bool> CheckLicenseAsync(string appName, string tenant = null, string installationId = null,
        CancellationToken cancellationToken = default);
}
