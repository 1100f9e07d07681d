namespace Cylera.Mobile.Services.Common.MessageHandler
{
    /// <summary>
    /// Whether the device has a working internet connection; the platform registers it.
    /// </summary>
    public interface INetworkStatusProvider
    {
        bool IsInternetConnected();
    }
}
