using CyleRa.CoursePlay.Droid.RoundSetup;
using CyleRa.CoursePlay;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Droid.CoursePlayM
{
    public class RoundDetailFragment : BaseRoundDetailFragment
    {
        protected override Fragment NewGameDetailFragment() => new GameDetailFragment();

        protected override Fragment NewFriendSelectFragment() => new AnalyticsFriendSelectFragment();

        protected override Fragment NewEditGolferFragment(Friend friend) => new AnalyticsEditGolferFragment { InitialGolferInEdit = friend };
    }
}
