namespace CyleRa.Model
{
    /// <summary>
    /// The App Center secret the developer screen shows, from the app's configuration file.
    /// </summary>
    public static class CyleRaAppCenter
    {
        public static string SecretKey { get; private set; } = CyleRaAppConfig.GetValue("appCenterSecretKey", false);
    }
}
