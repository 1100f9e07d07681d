using System.Diagnostics;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;

namespace CyleRa.Dev.Http
{
    /// <summary>
    /// Logs when a request and response happened.
    /// </summary>
    public class HttpLoggingHandler : DelegatingHandler
    {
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
