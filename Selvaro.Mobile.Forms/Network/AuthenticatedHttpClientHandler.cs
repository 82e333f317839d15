/*
 * Adds an authorization header to every outgoing request and an anti-forgery header to every
 * state-changing one. The auth value comes fresh from getToken on each send. The XSRF value is
 * fetched once with a GET to the account endpoint, read from that response's Set-Cookie header,
 * and cached in xsrfToken for later requests. IsVulnerableMethod decides which requests need it.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Selvaro.Mobile.Forms.Network
{
    public class AuthenticatedHttpClientHandler : HttpClientHandler
    {
        private readonly Func<Task<string>> getToken;
        private readonly Func<string> getApiUrl;
        private string xsrfToken;

        public AuthenticatedHttpClientHandler(Func<Task<string>> getToken, Func<string> getApiUrl)
        {
            this.getToken = getToken;
            this.getApiUrl = getApiUrl;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var auth = await getToken().ConfigureAwait(false);
            if (!string.IsNullOrEmpty(auth))
            {
                request.Headers.Add("Authorization", auth);
            }

            // The first non-safe request triggers the lookup and later ones reuse the cached
            // value. If no cookie yields a value, the send throws before the original request goes
            // out.
            if (string.IsNullOrWhiteSpace(xsrfToken) && IsVulnerableMethod(request))
            {
                var apiUrl = getApiUrl();
                // This goes straight to base.SendAsync, so the lookup request does not pass
                // through this method's header logic.
                var result = await base.SendAsync(new HttpRequestMessage(HttpMethod.Get, apiUrl + "/api/account/me"), cancellationToken);
                this.ParseXsrfToken(result);
                if (string.IsNullOrWhiteSpace(xsrfToken))
                    throw new Exception("Error getting token");
            }

            if (IsVulnerableMethod(request))
            {
                request.Headers.Add("X-XSRF-TOKEN", xsrfToken);
            }

            return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
        }

        private void ParseXsrfToken(HttpResponseMessage result)
        {
            IEnumerable<string> values;
            if (!result.Headers.TryGetValues("Set-Cookie", out values))
                return;

            foreach (var cookie in values)
            {
                // For a cookie "XSRF-TOKEN=abc; path=/", parts[0] is "XSRF-TOKEN" and the kept
                // value is "abc" once everything after ';' is cut off.
                var parts = cookie.Split('=');
                if (parts[0] == "XSRF-TOKEN")
                {
                    xsrfToken = parts[1].Split(';')[0];
                    break;
                }
            }
        }

        private bool IsVulnerableMethod(HttpRequestMessage request)
        {
            // GET, HEAD, OPTIONS and TRACE count as safe; any other method, such as POST or
            // DELETE, gets the XSRF header.
            return request.Method != HttpMethod.Get && request.Method != HttpMethod.Head && request.Method != HttpMethod.Options && request.Method != HttpMethod.Trace;
        }
    }
}
