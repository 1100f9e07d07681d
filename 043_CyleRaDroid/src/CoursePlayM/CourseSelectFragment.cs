using CyleRa.CoursePlay.Droid.RoundSetup;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Droid.CoursePlayM
{
    /// <summary>
    /// The course chosen on the GPS landing page, with its map and tees; goes on to the round
    /// details.
    /// </summary>
    public class CourseSelectFragment : BaseCourseDetailFragment
    {
        protected override Fragment NewRoundDetailFragment() => new RoundDetailFragment();
    }
}
