namespace CyleRa.Model
{
    /// <summary>
    /// The API address and credentials the app ships with, from its configuration file, and the
    /// tee time policy text shown when a reservation carries none.
    /// </summary>
    public static class CyleRaApiConstant
    {
        public static string BaseUrl { get; private set; } = CyleRaAppConfig.GetConfigValue(string.Empty, "baseApiUrl");

        public static string Username { get; private set; } = CyleRaAppConfig.GetConfigValue(string.Empty, "apiUsername");

        public static string Password { get; private set; } = CyleRaAppConfig.GetConfigValue(string.Empty, "apiPassword");

        public static string TeeTimePolicy { get; private set; } = CyleRaAppConfig.GetConfigValue(string.Empty, "teeTimePolicy");
    }
}
