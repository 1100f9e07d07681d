namespace Cylera.Mobile.Services.Common.Providers
{
    /// <summary>
    /// The sales channel the app books and signs up under.
    /// </summary>
    public interface IChannelIdProvider
    {
        string ChannelId { get; }
    }
}
