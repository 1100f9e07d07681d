namespace CyleRa.Business.Services.DeepLinks
{
    /// <summary>
    /// The holes codes a search link carries, as the search filters number them.
    /// </summary>
    public static class HoleCountCode
    {
        public const int NineHoles = 1;
        public const int EighteenHoles = 2;
    }
}
