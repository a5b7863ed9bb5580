/*
 * Message handlers applied to every outgoing request. Prepare adds headers before any retry
 * decision: the anonymous handler adds none, the authorization handler adds a Bearer token, and
 * the Sap handler also adds Sap connection headers. The Retry header decides whether the request
 * runs under the shared retry policy and is removed before sending.
 */
using System.Net.Http.Headers;
using Polly;

namespace Logistics.Services;

/// <summary>
/// Retries transient failures only for requests that carry the header "Retry: true".
/// </summary>
public class HttpClientAnonymousDelegatingHandler : DelegatingHandler
{
    /// <summary>
    /// Retries after a HttpRequestException, any 5xx status or 408, up to three times, waiting 500,
    /// 1000 and 1500 ms. That makes at most four attempts.
    /// </summary>
    private static readonly IAsyncPolicy<HttpResponseMessage> RetryPolicy = Policy<HttpResponseMessage>
        .Handle<HttpRequestException>()
        .OrResult(r => (int)r.StatusCode >= 500 || r.StatusCode == HttpStatusCode.RequestTimeout)
        .WaitAndRetryAsync(3, attempt => TimeSpan.FromMilliseconds(500 * attempt));

    protected virtual void Prepare(HttpRequestMessage request)
    {
    }

    protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        // Prepare runs once per request, before any retry, so a retry does not add the headers
        // again.
        Prepare(request);
        // A missing header, an unparsable value or "false" all mean no retry.
        var retry = request.Headers.TryGetValues("Retry", out var values) && bool.TryParse(values.FirstOrDefault(), out var allowed) && allowed;
        // The header is only an instruction to this handler and is removed before the request
        // leaves.
        request.Headers.Remove("Retry");
        return retry
            ? RetryPolicy.ExecuteAsync(ct => base.SendAsync(request, ct), cancellationToken)
            : base.SendAsync(request, cancellationToken);
    }
}

public class HttpClientAuthorizationDelegatingHandler(OidAuthState authState) : HttpClientAnonymousDelegatingHandler
{
    protected OidAuthState AuthState { get; } = authState;

    protected override void Prepare(HttpRequestMessage request)
    {
        // With an empty access token, the request is sent with no Authorization header.
        if (!string.IsNullOrEmpty(AuthState.AccessToken))
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", AuthState.AccessToken);
    }
}

public class HttpClientSapDelegatingHandler(OidAuthState authState) : HttpClientAuthorizationDelegatingHandler(authState)
{
    protected override void Prepare(HttpRequestMessage request)
    {
        // The Bearer header is set first. After that, each Sap value that is not empty becomes its
        // own header, and empty values are left out.
        base.Prepare(request);
        foreach (var (name, value) in new[]
                 {
                     ("SapHost", AuthState.SapHost), ("SapDatabase", AuthState.SapDatabase),
                     ("SapUserName", AuthState.SapUserName), ("SapAccess", AuthState.SapAccess)
                 })
        {
            if (!string.IsNullOrEmpty(value))
                request.Headers.TryAddWithoutValidation(name, value);
        }
    }
}
