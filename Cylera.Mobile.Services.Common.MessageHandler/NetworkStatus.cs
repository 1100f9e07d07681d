using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Cylera.Mobile.Services.Common.MessageHandler
{
    /// <summary>
    /// Tells whether the device can reach the internet.
    /// </summary>
    public interface INetworkStatusProvider
    {
        bool IsInternetConnected();
    }

    /// <summary>
    /// Thrown instead of sending a request while the device is offline.
    /// </summary>
    public class NoInternetException : Exception
    {
        public NoInternetException() : base("Internet is not available.") { }
    }

    /// <summary>
    /// Fails a request at once with <see cref="NoInternetException"/> when the provider reports the
    /// device offline; with no provider every request is sent.
    /// </summary>
    public class NetworkStatusHandler : DelegatingHandler
    {
        public INetworkStatusProvider NetworkStatusProvider { get; set; }

        public NetworkStatusHandler(HttpMessageHandler innerHandler) : base(innerHandler) { }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            if (NetworkStatusProvider != null && !NetworkStatusProvider.IsInternetConnected())
            {
                throw new NoInternetException();
            }

            return base.SendAsync(request, cancellationToken);
        }
    }
}
