/*
 * Holds home-screen constants: a date format giving the full month name and a two-digit day, such
 * as March 05, and four distinct positions from 0 to 3.
 */
namespace CyleRa.Business.Util
{
    public static class HomeScreenConstant
    {
        public const string DATE_FORMAT_HOME = "MMMM dd";
        public const int QUICK_LINKS_POSITION = 0;
        public const int FAVORITES_POSITION = 1;
        public const int ACTIVITY_POSITION = 2;
        public const int REWARDS_POSITION = 3;
    }
}
