namespace CyleRa.Model
{
    /// <summary>
    /// The crash and analytics reporting key from the app's configuration file.
    /// </summary>
    public static class CyleRaAppCenter
    {
        public static string SecretKey { get; private set; } = CyleRaAppConfig.GetConfigValue(string.Empty, "appCenterSecretKey");
    }
}
