namespace CyleRa.Compete.Services.RemoteConfig
{
    /// <summary>
    /// The remote config's settings for linked handicaps; no screen reads a value of it yet.
    /// </summary>
    public class LinkedHandicapConfig
    {
    }
}
