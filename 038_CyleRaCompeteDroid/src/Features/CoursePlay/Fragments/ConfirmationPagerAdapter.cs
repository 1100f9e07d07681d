/*
 * Supplies the pages of a ViewPager2 confirmation flow. There are three pages (pending results,
 * games and challenges, payouts), or only the first page when SinglePage is set. CreateFragment
 * asks the injected provider for a new fragment at each position, so the provider decides which
 * concrete fragments appear.
 */
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using AndroidX.ViewPager2.Adapter;
using CyleRa.Compete.Droid.Base;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public class ConfirmationPagerAdapter : FragmentStateAdapter
    {
        public int FragmentsCount => ItemCount;

        public bool SinglePage { get; set; }

        public override int ItemCount
        {
            get
            {
                // ItemCount reads SinglePage on every call, so changing the flag changes the count
                // the pager gets the next time it asks.
                if (!SinglePage)
                    return 3;
                return 1;
            }
        }

        protected IConfirmationFragmentProvider FragmentProvider { get; set; }

        public ConfirmationPagerAdapter(FragmentManager fragmentManager, Lifecycle lifecycle, IConfirmationFragmentProvider fragmentProvider, bool singlePage = false) : base(fragmentManager, lifecycle)
        {
            FragmentProvider = fragmentProvider;
            SinglePage = singlePage;
        }

        public override AndroidX.Fragment.App.Fragment CreateFragment(int position)
        {
            BaseXFragment fragment;
            switch (position)
            {
                case 0:
                    fragment = FragmentProvider.CreatePendingResultsFragment();
                    break;
                case 1:
                    fragment = FragmentProvider.CreateGamesChallengesController();
                    break;
                case 2:
                    fragment = FragmentProvider.CreatePayoutsFragment();
                    break;
                // Positions outside 0–2 produce null. With SinglePage set, the pager only asks for
                // position 0, which is the pending results page.
                default:
                    fragment = null;
                    break;
            }

            return fragment;
        }
    }
}
