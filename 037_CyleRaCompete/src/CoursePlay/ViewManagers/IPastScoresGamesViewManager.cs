/*
 * Extends IScoresGamesViewManager with a single extra member, CloseScoresGamesView.
 */
namespace CyleRa.Compete.CoursePlay.ViewManagers
{
    public interface IPastScoresGamesViewManager : IScoresGamesViewManager
    {
        void CloseScoresGamesView();
    }
}
