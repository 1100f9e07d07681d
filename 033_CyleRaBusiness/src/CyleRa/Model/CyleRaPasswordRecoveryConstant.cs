namespace CyleRa.Model
{
    /// <summary>
    /// Password recovery settings from the app's configuration file.
    /// </summary>
    public static class CyleRaPasswordRecoveryConstant
    {
        public static string ForgotPasswordUrl { get; private set; } = CyleRaAppConfig.GetConfigValue("https://www.teetimes.example/customer/forgot-password", "forgotPasswordUrl");
    }
}
