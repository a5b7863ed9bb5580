/*
 * Calls named routes for a typed result or a raw stream, and exposes an HttpClient.
 */
using System.Net.Http;

namespace PrineVia.Core;

public interface IHostContext
{
    Task<Tres> Call<Tres>(string route, object request);
    Task<Stream> CallStream(string route, object request);
    
    HttpClient Client { get; }
}
