using CyleRa.CoursePlay.Droid.RoundSetup;
using CyleRa.CoursePlay;
using CyleRa.CoursePlay.Extensions;

namespace CyleRa.Droid.CoursePlayM
{
    /// <summary>
    /// Opens a chosen round's scorecard; from the empty history it resumes the round in progress
    /// or starts a new one on the course.
    /// </summary>
    public class ScorecardHistoryFragment : BaseScorecardHistoryFragment
    {
        public ScorecardHistoryFragment(string courseId) : base(courseId)
        {
        }

        protected override void OnUiThreadOnScorecardResult(RoundData round)
        {
            GpsRoundScorecardDetailActivity.Start(Activity, round.GetScorecard());
        }

        protected override void OnNoScorecardsAction(string courseId)
        {
            if (ScorecardManager.resume)
            {
                GpsRoundActivity.Start(Activity);
                return;
            }
            BaseRoundSetupActivity.Start(Activity, typeof(GameSetupActivity), courseId ?? "");
        }
    }
}
