using CyleRa.CoursePlay.Droid.RoundSetup;

namespace CyleRa.Droid.CoursePlayM
{
    /// <summary>
    /// The round setup's golfer editor under its own screen name (Analytics/ScreenViewMap).
    /// </summary>
    public class AnalyticsEditGolferFragment : RoundSetupEditGolferFragment
    {
    }
}
