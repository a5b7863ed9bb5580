/*
 * Fetches an app's settings as string key-value pairs, taking a cancellation token.
 */
using System.Collections.Generic;
using System.Threading;

namespace PrineVia.Core;

public interface IRemoteConfigFetcher
{
    Task<Dictionary<string, string>> FetchSettingsAsync(string appName, CancellationToken cancellationToken);
}
