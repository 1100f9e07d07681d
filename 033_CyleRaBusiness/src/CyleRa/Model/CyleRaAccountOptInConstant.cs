namespace CyleRa.Model
{
    /// <summary>
    /// The access token the e-mail opt-in API is called with, from the app's configuration file.
    /// </summary>
    public static class CyleRaAccountOptInConstant
    {
        public static string OptInAccessToken { get; private set; } = CyleRaAppConfig.GetValue("optInAccessToken", false);
    }
}
