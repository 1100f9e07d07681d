/*
 * Forwards ViewPager2 page selections to the stats fragment. PageToggle receives true only when
 * position 1, the second page, is selected.
 */
using AndroidX.ViewPager2.Widget;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.Stats
{
    internal class OnPageChangeCallback : ViewPager2.OnPageChangeCallback
    {
        private readonly BaseCoursePlayStatsFragment _Container;

        public OnPageChangeCallback(BaseCoursePlayStatsFragment container)
        {
            _Container = container;
        }

        public override void OnPageSelected(int position)
        {
            _Container.PageToggle(position == 1);
        }
    }
}
