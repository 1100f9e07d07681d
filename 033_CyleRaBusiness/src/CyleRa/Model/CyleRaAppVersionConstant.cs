namespace CyleRa.Model
{
    /// <summary>
    /// The app's name as its configuration file gives it.
    /// </summary>
    public static class CyleRaAppVersionConstant
    {
        public static string AppName { get; private set; } = CyleRaAppConfig.GetConfigValue("CyleRa", "appName");
    }
}
