/*
 * Extends IRemoteConfigFetcher with an overload that also takes optional tenant and identification
 * and makes the cancellation token optional.
 */
using System.Collections.Generic;
using System.Threading;

namespace PrineVia.Core;

public interface ILicensePortalConfigFetcher : IRemoteConfigFetcher
{
    Task<Dictionary<string, string>> FetchSettingsAsync(string appName, string? tenant = null, string? identification = null, CancellationToken cancellationToken = default);
}
