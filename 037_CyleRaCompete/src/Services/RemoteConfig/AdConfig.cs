namespace CyleRa.Compete.Services.RemoteConfig
{
    /// <summary>
    /// A remote config ad: the address of its image.
    /// </summary>
    public class AdConfig
    {
        public string Url { get; set; }
    }
}
