/*
 * Adds a PlayerInfo property to the scorecard view contract in IRoundScorecardViewManager.
 */
namespace CyleRa.Compete.CoursePlay.ViewManagers
{
    public interface IRoundScorecardPlayerViewManager : IRoundScorecardViewManager
    {
        PlayerInfo PlayerInfo { get; }
    }
}
