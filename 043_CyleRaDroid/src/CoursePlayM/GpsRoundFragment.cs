/*
 * Wires the shared GPS round screen to services resolved through Locator each time the base class
 * reads them. The scorecard action goes to this app's detail activity.
 */
using CyleRa.Business;
using CyleRa.CoursePlay.Droid.RoundScoring;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.RoundScoring;

namespace CyleRa.Droid.CoursePlayM
{
    public class GpsRoundFragment : BaseGpsRoundFragment
    {
        protected override IRoundScoringService RoundScoringService => Locator.Get<IRoundScoringService>();
        protected override ICoursePlayCache CoursePlayCache => Locator.Get<ICoursePlayCache>();
        protected override CoordinatesLocationService CoordinatesLocationService => Locator.Get<CoordinatesLocationService>();

        public static GpsRoundFragment NewInstance()
        {
            return new GpsRoundFragment();
        }

        public override void ShowRoundScoreCard()
        {
            // The scorecard is built from the view model's current round when the action runs and
            // is passed along through the intent bundle.
            GpsRoundScorecardDetailActivity.Start(this.Activity, this.viewModel.Round.GetScorecard());
        }
    }
}
