/*
 * HTTP message handler placed before an inner handler; it prints blank console lines before and
 * after each request. The request and cancellation token pass through unchanged, and the inner
 * handler's response is returned as it is.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace CyleRa.Business.Common.Logger
{
    public class LoggingHandler : DelegatingHandler
    {
        public LoggingHandler(HttpMessageHandler innerHandler)
            : base(innerHandler)
        { }

        protected async override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            Console.WriteLine();
            Console.WriteLine();
            Console.WriteLine();
            Console.WriteLine();

            // An exception from the inner handler propagates, so the trailing lines are not
            // printed then.
            HttpResponseMessage response = await base.SendAsync(request, cancellationToken);

            Console.WriteLine();
            Console.WriteLine();
            Console.WriteLine();
            Console.WriteLine();

            return response;
        }
    }
}
