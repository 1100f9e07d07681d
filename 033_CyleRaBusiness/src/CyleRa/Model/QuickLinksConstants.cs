namespace CyleRa.Model
{
    /// <summary>
    /// The quick links page address and the app id it is sent, from the app's configuration file;
    /// an empty address leaves the remote config's address in use.
    /// </summary>
    public static class QuickLinksConstants
    {
        public static string DefaultUrl { get; private set; } = CyleRaAppConfig.GetConfigValue(string.Empty, "quickLinksDefaultUrl");

        public static string AppId { get; private set; } = CyleRaAppConfig.GetConfigValue(string.Empty, "applicationId");
    }
}
