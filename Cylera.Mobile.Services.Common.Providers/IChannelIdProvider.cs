namespace Cylera.Mobile.Services.Common.Providers
{
    /// <summary>
    /// Supplies the sales channel the app sends with its API calls.
    /// </summary>
    public interface IChannelIdProvider
    {
        string ChannelId { get; }
    }
}
