using System.Net;
using System.Net.Http;

namespace Cylera.Mobile.Services.Common.MessageHandler
{
    /// <summary>
    /// The handler at the end of every chain: it sends the request over the network.
    /// </summary>
    public class BaseGnMessageHandler : HttpClientHandler
    {
        public BaseGnMessageHandler(DecompressionMethods decompressionMethods)
        {
            AutomaticDecompression = decompressionMethods;
        }
    }
}
