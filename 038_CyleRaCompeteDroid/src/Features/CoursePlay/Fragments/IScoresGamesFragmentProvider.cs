/*
 * Declares factory methods creating the round scorecard fragment and the games-challenges
 * fragment.
 */
namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public interface IScoresGamesFragmentProvider
    {
        BaseRoundScorecardFragment CreateScorecardFragment();
        BaseScorecardGamesChallenges CreateGamesChallengesFragment();
    }
}
