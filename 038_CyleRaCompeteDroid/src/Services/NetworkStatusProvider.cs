using Cylera.Mobile.Services.Common.MessageHandler;
using Microsoft.Maui.Networking;

namespace CyleRa.Compete.Droid.Services
{
    /// <summary>
    /// Tells the view models whether the device has internet access, as the connectivity service
    /// reports it.
    /// </summary>
    public class NetworkStatusProvider : INetworkStatusProvider
    {
        public bool IsInternetConnected()
        {
            return Connectivity.NetworkAccess == NetworkAccess.Internet;
        }
    }
}
