namespace CyleRa.Compete.Services.RemoteConfig
{
    /// <summary>
    /// The remote config's handicap tile: the address of the tile's image and its size in dip.
    /// </summary>
    public class USGAHandicapTileConfig
    {
        public string Url { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }
    }
}
