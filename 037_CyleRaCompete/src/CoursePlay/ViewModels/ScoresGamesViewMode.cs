/*
 * Two display modes; Scorecard is value 0 and therefore the default.
 */
namespace CyleRa.Compete.CoursePlay.ViewModels
{
    public enum ScoresGamesViewMode
    {
        Scorecard,
        GamesAndChallenges
    }
}
