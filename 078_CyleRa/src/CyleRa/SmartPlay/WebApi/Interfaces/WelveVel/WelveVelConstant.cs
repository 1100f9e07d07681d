namespace CyleRa.SmartPlay.WebApi.Interfaces.WelveVel
{
    /// <summary>
    /// Where the device API answers and the credentials its client sends; settings, so a run can
    /// point the client at another host.
    /// </summary>
    public static class WelveVelConstant
    {
        public static string BaseUrl { get; set; } = "https://devices.smartplay.example/";

        public static string AuthCredentialsUser { get; set; } = string.Empty;

        public static string AuthCredentialsPass { get; set; } = string.Empty;
    }
}
