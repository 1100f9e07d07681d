namespace CyleRa.Business.Services
{
    /// <summary>
    /// The page of the overlay that is due, set by the presenter before its countdown so the
    /// overlay screen opens it.
    /// </summary>
    public static class AdOverlayResource
    {
        public static string Url { get; set; }
    }
}
