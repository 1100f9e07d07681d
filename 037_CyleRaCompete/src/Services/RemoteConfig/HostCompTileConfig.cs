namespace CyleRa.Compete.Services.RemoteConfig
{
    /// <summary>
    /// The remote config's competition tile: the address of the tile's image.
    /// </summary>
    public class HostCompTileConfig
    {
        public string Url { get; set; }
    }
}
