/*
 * Exposes the platform name and connector version as fixed strings.
 */
namespace JalvoLio {
    internal static class Constants {
        public static string PlatformName         => "xamarin";
        public static string ConnectorVersion     => "3.0.0.201208";
    }
}
