/*
 * Declares factory methods creating the modify-game fragment and the manage-golfers fragment.
 */
namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.ModifyRound
{
    public interface IModifyRoundFragmentProvider
    {
        ModifyGameFragment CreateGamesChallengesFragment();
        ManageGolfersFragment CreateManageGolfersFragment();
    }
}
