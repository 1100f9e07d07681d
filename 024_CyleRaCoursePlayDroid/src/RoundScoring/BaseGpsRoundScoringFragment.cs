/*
 * Base for round-scoring fragments that takes the current round from the target fragment as
 * IGpsRound. CheckRoundExists reports whether that round is present; when it is not, it calls
 * OnGpsRoundUnavailable, which by default finishes the host activity.
 */
using Android.App;
using AndroidX.Fragment.App;
using Android.OS;
using Android.Views;
using CyleRa.CoursePlay.Service.RoundScoring;

namespace CyleRa.CoursePlay.Droid.RoundScoring
{
    public class BaseGpsRoundScoringFragment : BaseCoursePlayModuleFragment
    {
        protected virtual IGpsRound Round => TargetFragment as IGpsRound;

        protected virtual bool CheckRoundExists(Bundle savedInstanceState)
        {
            return CheckRoundExists();
        }

        protected virtual bool CheckRoundExists()
        {
            bool exists = true;
            if (Round == null)
            {
                exists = false;
                OnGpsRoundUnavailable();
            }

            return exists;
        }

        protected virtual void OnGpsRoundUnavailable()
        {
            Activity?.Finish();
        }
    }
}
