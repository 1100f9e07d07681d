namespace CyleRa.Model
{
    /// <summary>
    /// The app's name as the version service reports it to the APIs, from the app's configuration
    /// file.
    /// </summary>
    public static class CyleRaAppVersionConstant
    {
        public static string AppName { get; private set; } = CyleRaAppConfig.GetValue("appName", false);
    }
}
