/*
 * Receives a request to delete the scorecard at a given list position.
 */
using AndroidX.Fragment.App;

namespace CyleRa.CoursePlay.Droid.Scorecards {
    public interface IOnConfirmDeleteScorecardListener
    {
        void DeleteScorecardPosition(int scorecardPosition);
    }
}
