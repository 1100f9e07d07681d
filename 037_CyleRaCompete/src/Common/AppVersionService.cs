using System.Reflection;

namespace CyleRa.Compete.Common
{
    /// <summary>
    /// The app's name, version (of this assembly) and platform, as sent with requests and shown
    /// on the about screen.
    /// </summary>
    public class AppVersionService : IAppVersionService
    {
        public string AppName => "CyleRa Compete";

        public string Version { get; } = typeof(AppVersionService).Assembly.GetName().Version?.ToString(3) ?? string.Empty;

        public string Platform => "Droid";

        public string AppNameAndVersion => $"{AppName} {Version}";
    }
}
