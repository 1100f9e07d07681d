// Stand-in for ModernHttpClient (not served): its NativeMessageHandler hands requests to the
// platform's HTTP stack; here that is .NET's own handler.
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace ModernHttpClient
{
    public class NativeMessageHandler : HttpClientHandler
    {
        /// <summary>
        /// When set, each request asks the server and any cache between not to answer from a cache.
        /// </summary>
        public bool DisableCaching { get; set; }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            if (DisableCaching)
            {
                request.Headers.CacheControl = new CacheControlHeaderValue { NoCache = true, NoStore = true };
            }
            return base.SendAsync(request, cancellationToken);
        }
    }
}
