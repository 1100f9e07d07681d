using System.Net.NetworkInformation;
using Cylera.Mobile.Services.Common.MessageHandler;

namespace CyleRa.Droid.Common
{
    /// <summary>
    /// Reports whether the device has a network connection up, for the API handlers that fail
    /// early when offline.
    /// </summary>
    public class NetworkStatusProvider : INetworkStatusProvider
    {
        public bool IsInternetConnected()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }
    }
}
