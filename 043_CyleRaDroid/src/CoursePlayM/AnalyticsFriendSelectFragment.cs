using CyleRa.CoursePlay.Droid.RoundSetup;
using CyleRa.CoursePlay;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Droid.CoursePlayM
{
    /// <summary>
    /// The round setup's golfer picker under its own screen name (Analytics/ScreenViewMap).
    /// </summary>
    public class AnalyticsFriendSelectFragment : RoundSetupSelectScoringFriendFragment
    {
        protected override Fragment NewEditGolferFragment(Friend friend) => new AnalyticsEditGolferFragment { InitialGolferInEdit = friend };
    }
}
