namespace CyleRa.Compete.Services.RemoteConfig
{
    /// <summary>
    /// The remote config's settings for linked handicaps.
    /// </summary>
    public class LinkedHandicapConfig
    {
        /// <summary>
        /// The page where a golfer without a handicap index can get one (the link sheet opens it).
        /// </summary>
        public string PurchaseHandicapIndexUrl { get; set; }
    }
}
