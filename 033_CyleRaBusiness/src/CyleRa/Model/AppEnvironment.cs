namespace CyleRa.Model
{
    /// <summary>
    /// The sales channel the app books through, from the app's configuration file; the API
    /// routes carry it as {channelId}.
    /// </summary>
    public static class AppEnvironment
    {
        public static int ChannelId { get; set; } = CyleRaAppConfig.GetConfigValue(0, "channelId");
    }
}
