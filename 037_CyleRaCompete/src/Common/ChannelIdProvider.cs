/*
 * Supplies a fixed channel identifier through the IChannelIdProvider interface.
 */
using Cylera.Mobile.Services.Common.Providers;

namespace CyleRa.Compete.Common
{
    public class ChannelIdProvider : IChannelIdProvider
    {
        public string ChannelId => "21400";
    }
}
