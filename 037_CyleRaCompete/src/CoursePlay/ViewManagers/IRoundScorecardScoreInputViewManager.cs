/*
 * Scorecard screen that accepts scores: it exposes the IRoundGameManager, redraws one score cell
 * by IndexPair, opens score editing for a HoleScoreChange, and closes or continues to
 * confirmation.
 */
using CyleRa.Compete.Library;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Models;

namespace CyleRa.Compete.CoursePlay.ViewManagers
{
    public interface IRoundScorecardScoreInputViewManager : IRoundScorecardViewManager
    {
        IRoundGameManager RoundGameManager { get; }

        void OnPlayerScoreUpdated(
            IndexPair scoreItemIndexPath);

        void ShowScoreUpdateView(
            HoleScoreChange scoreChangeContext);

        void CloseScorecardView();

        void ContinueToConfirmationView();
    }
}
