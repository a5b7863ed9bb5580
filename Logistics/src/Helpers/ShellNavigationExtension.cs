/*
 * Extends Shell with navigation that percent-encodes every query value in a route while leaving
 * the path and keys as written. It then calls GoToAsync with or without the animate flag.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;

namespace Logistics.Helpers
{
    public static class ShellNavigationExtension
    {
        /// <summary>
        /// Encode the query params to solve problem with same route but different query params
        /// For example navigate from menu -> subpage/subpage2 -> subpage/subpage2?test=value
        /// </summary>
        public static async Task GoToEncodedAsync(this Shell shell, string uri, bool? animate = null)
        {
            ArgumentNullException.ThrowIfNull(shell);
            if (string.IsNullOrEmpty(uri))
            {
                throw new ArgumentNullException(nameof(uri));
            }

            // Splits at the first '?' only, so e.g. "page?name=a b&x" becomes
            // "page?name=a%20b&x=": a key without '=' gets an empty value.
            var parts = uri.Split('?', 2);
            var basePath = parts[0];
            var uriEncoded = basePath;

            if (parts.Length > 1)
            {
                var queryParams = parts[1];
                var encodedParams = queryParams.Split('&')
                    .Select(q =>
                    {
                        // Splits at the first '=' only, so a value that itself contains '=' is
                        // escaped as a whole.
                        var kv = q.Split('=', 2);
                        var key = kv[0];
                        var value = kv.Length > 1 ? Uri.EscapeDataString(kv[1]) : "";
                        return $"{key}={value}";
                    });

                uriEncoded = $"{basePath}?{string.Join("&", encodedParams)}";
            }

            // A null animate uses the GoToAsync overload that takes no animation argument.
            if (!animate.HasValue)
            {
                await shell.GoToAsync(uriEncoded);
            }
            else
            {
                await shell.GoToAsync(uriEncoded, animate.Value);
            }
        }
    }
}
