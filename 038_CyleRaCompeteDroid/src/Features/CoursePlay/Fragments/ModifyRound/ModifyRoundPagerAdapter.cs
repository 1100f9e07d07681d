/*
 * Supplies the two pages of the modify-round pager, golfers at position 0 and games/wagers at
 * position 1, by asking the IModifyRoundFragmentProvider to build each fragment. FragmentsCount
 * mirrors the fixed ItemCount of 2.
 */
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using AndroidX.ViewPager2.Adapter;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.ModifyRound
{
    // 2 tabs, Golfers & Games/Wagers.
    public class ModifyRoundPagerAdapter : FragmentStateAdapter
    {
        public int FragmentsCount => ItemCount;
        public override int ItemCount => 2;

        protected IModifyRoundFragmentProvider FragmentProvider { get; set; }

        public ModifyRoundPagerAdapter(FragmentManager fragmentManager, Lifecycle lifecycle, IModifyRoundFragmentProvider fragmentProvider) : base(fragmentManager, lifecycle)
        {
            FragmentProvider = fragmentProvider;
        }

        public override Fragment CreateFragment(int position)
        {
            switch (position)
            {
                case 0:
                    return FragmentProvider.CreateManageGolfersFragment();
                case 1:
                    return FragmentProvider.CreateGamesChallengesFragment();
                default:
                    // Any other position yields null; with ItemCount fixed at 2, the pager asks
                    // only for 0 and 1.
                    return null;
            }
        }
    }
}
