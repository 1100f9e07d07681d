/*
 * Declares factory methods for the pending-results, games-and-challenges and payouts fragments of
 * a confirmation screen.
 */
using CyleRa.Compete.Droid.Features.CoursePlay.Fragments.Confirmation;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public interface IConfirmationFragmentProvider
    {
        ConfirmationPendingResultsFragment CreatePendingResultsFragment();
        Base.BaseXFragment CreateGamesChallengesController();
        Base.BaseXFragment CreatePayoutsFragment();
    }
}
