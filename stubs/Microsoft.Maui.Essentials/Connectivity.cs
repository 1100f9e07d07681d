// Stand-in for Microsoft.Maui.Essentials' Connectivity (the served package throws on plain
// net10.0): the network access of the host machine.
using System.Net.NetworkInformation;

namespace Microsoft.Maui.Networking
{
    public enum NetworkAccess
    {
        Unknown = 0,
        None = 1,
        Local = 2,
        ConstrainedInternet = 3,
        Internet = 4,
    }

    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess => NetworkInterface.GetIsNetworkAvailable () ? NetworkAccess.Internet : NetworkAccess.None;
    }
}
