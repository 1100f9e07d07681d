/*
 * Supplies the stats pager's two pages: a StatsDetailFragment for RoundType.Back at position 0 and
 * one for RoundType.Front at position 1, which is the page Btn9 selects.
 */
using CyleRa.Compete.CoursePlay.Models;
using AndroidX.Fragment.App;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.Stats
{
	public class BaseStatsPagerAdapter : FragmentPagerAdapter
	{
		public override int Count => 2;

        public BaseStatsPagerAdapter(FragmentManager fm) : base(fm)
        {
        }

        public override AndroidX.Fragment.App.Fragment GetItem(int position)
        {
            return new StatsDetailFragment(position == 0 ? RoundType.Back : RoundType.Front);
        }
    }
}
