namespace CyleRa.Model
{
    /// <summary>
    /// Store addresses the rate-app prompt opens, from the app's configuration file.
    /// </summary>
    public static class CyleRaAppRateConstant
    {
        public static string DirectAppStoreUrl { get; private set; } = CyleRaAppConfig.GetValue("directAppStoreUrl", false);

        public static string RateAppUrlDroid { get; private set; } = CyleRaAppConfig.GetValue("rateAppUrlDroid", false);

        public static string RateAppUrliOS { get; private set; } = CyleRaAppConfig.GetValue("rateAppUrliOS", false);
    }
}
