/*
 * Golfer score list during scoring: refresh after player scores change, or open score editing for
 * a HoleScoreChange.
 */
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Services.CoursePlay.Models;

namespace CyleRa.Compete.CoursePlay.ViewManagers
{
    public interface IRoundScoringGolfersViewManager : IBaseViewManager, IProgressViewManager
    {
        void OnPlayerScoresUpdated();

        void ShowScoreUpdateView(HoleScoreChange scoreChangeContext);
    }
}
