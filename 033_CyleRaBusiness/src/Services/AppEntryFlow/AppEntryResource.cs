/*
 * Button labels for the intro screens, and the intro version used to decide whether the intro
 * needs to be shown again.
 */
namespace CyleRa.Business.Services.AppEntryFlow
{
    public static class AppEntryResource
    {
        #region Public Properties

        /// <summary>
        /// Compared with the version stored after a user sees the intro; raising it makes the intro
        /// show once more for everyone.
        /// </summary>
        public static int CurrentVersion { get; set; } = 2;

        public static string LoginAndExplore = "Login & Explore";

        public static string Next = "NEXT";

        public static string Done = "DONE";

        public static string Explore = "Explore";

        public static string SkipTutorial = "SKIP";

        public static string BookNow = "Book Now";

        #endregion
    }
}
