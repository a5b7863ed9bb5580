/*
 * Adds HTTP helpers: Call posts a message as JSON to its API route with a bearer token and decodes
 * the reply, while ReadAsFileAsync streams HTTP content into a file and returns a task that
 * completes once the file is closed.
 */
using System.Net.Http.Json;
using Flurl;
using Flurl.Http;

namespace PrineVia.Core;

/// <summary>
/// Makes it easier to call with auth headers.
/// Use:
/// var result = await new PingMessage().Call(conf.RelayHost, conf.Bearer);
/// </summary>
public static class HttpExtensions
{
    /// <summary>
    /// Appends message.ApiRoute to url, posts the whole message as the JSON body and deserializes
    /// the response body into T.
    /// </summary>
    public static async Task<T?> Call<T>(this MessageBase message, string url, string accessToken)
    {
        return await url
            .AppendPathSegment(message.ApiRoute)
            .WithOAuthBearerToken(accessToken)
            .PostJsonAsync(message)
            .ReceiveJson<T>();
    }

    public static Task ReadAsFileAsync(this HttpContent content, string filename, bool overwrite)
    {
        string pathname = Path.GetFullPath(filename);
        // Checked before the file is opened, so when overwrite is false an existing file throws at
        // the call itself, not through the returned task.
        if (!overwrite && File.Exists(filename))
        {
            throw new InvalidOperationException($"File {pathname} already exists.");
        }

        FileStream? fileStream = null;
        try
        {
            // FileMode.Create truncates an existing file, and FileShare.None blocks other opens
            // until the continuation closes the stream.
            fileStream = new FileStream(pathname, FileMode.Create, FileAccess.Write, FileShare.None);
            // The continuation closes the stream first; GetResult then rethrows any copy failure,
            // so the returned task still faults.
            return content.CopyToAsync(fileStream).ContinueWith(t => { fileStream.Close(); t.GetAwaiter().GetResult(); });
        }
        catch
        {
            // Stays null if opening the file threw; otherwise the stream is closed here because no
            // continuation will close it.
            if (fileStream != null)
            {
                fileStream.Close();
            }

            throw;
        }
    }
}
