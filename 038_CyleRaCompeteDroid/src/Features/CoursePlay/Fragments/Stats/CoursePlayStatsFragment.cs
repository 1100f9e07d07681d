/*
 * Concrete stats fragment that uses the base fragment's behaviour unchanged and is created through
 * NewInstance.
 */
namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.Stats
{
    public class CoursePlayStatsFragment : BaseCoursePlayStatsFragment
    {
        public static CoursePlayStatsFragment NewInstance()
        {
            return new CoursePlayStatsFragment();
        }
    }
}
