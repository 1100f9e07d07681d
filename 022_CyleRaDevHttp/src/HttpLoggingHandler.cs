using System.Diagnostics;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace CyleRa.Dev.Http
{
    /// <summary>
    /// Logs when a request and response happened.
    /// </summary>
    public class HttpLoggingHandler : DelegatingHandler
    {
        private readonly string tag;

        public HttpLoggingHandler(string tag, HttpMessageHandler innerHandler) : base(innerHandler)
        {
            this.tag = tag;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var watch = Stopwatch.StartNew();
            Debug.WriteLine(tag + ": Request: " + request.Method + " " + request.RequestUri);
            DebugHeaders(tag, request.Headers);

            var response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);

            Debug.WriteLine(tag + ": Response: " + (int)response.StatusCode + " " + request.RequestUri + " in " + watch.ElapsedMilliseconds + " ms");
            DebugHeaders(tag, response.Headers);
            return response;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DebugHeaders(string tag, HttpHeaders headers)
        {
#if DEBUG
            foreach (var pair in headers)
            {
                Debug.WriteLine(tag + ": Header: " + pair.Key + ":" + string.Join(" ", pair.Value));
            }
#endif
        }
    }
}
