/*
 * Supplies the scorecard page (position 0) and the games-and-challenges page (position 1) to a
 * ViewPager2. The owner sets FragmentsCount, and that sets how many pages exist. CreateFragment
 * asks the provider for each fragment and keeps the newest one of each kind in a property, so the
 * owner can reach the live pages.
 */
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using AndroidX.ViewPager2.Adapter;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public class ScoresGamesFragmentStateAdapter : FragmentStateAdapter
    {
        public int FragmentsCount { get; set; }
        /// <summary>
        /// FragmentsCount starts at 0, so the pager shows no pages until the owner sets it.
        /// </summary>
        public override int ItemCount => FragmentsCount;
        protected IScoresGamesFragmentProvider FragmentProvider { get; set; }
        
        public BaseRoundScorecardFragment ScorecardFragment { get; private set; }
        public BaseScorecardGamesChallenges GamesChallengesFragment { get; private set; }

        public ScoresGamesFragmentStateAdapter(FragmentManager fragmentManager, Lifecycle lifecycle, IScoresGamesFragmentProvider fragmentProvider) : base(fragmentManager, lifecycle)
        {
            FragmentProvider = fragmentProvider;
        }

        public override AndroidX.Fragment.App.Fragment CreateFragment(int position)
        {
            switch (position)
            {
                case 0:
                    // The stored reference is replaced each time the pager creates this page
                    // again.
                    ScorecardFragment = FragmentProvider.CreateScorecardFragment();
                    return ScorecardFragment;
                case 1:
                    GamesChallengesFragment = FragmentProvider.CreateGamesChallengesFragment();
                    return GamesChallengesFragment;
            }

            return null;
        }
    }
}
