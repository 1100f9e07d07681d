/*
 * Base scorecard contract extended directly by the player and score input variants and, through
 * score input, by quick input: exposes the IRoundScorecardProvider, redraws on demand or after
 * scorecard changes, and opens guest editing for a PlayerScorecard.
 */
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Models;

namespace CyleRa.Compete.CoursePlay.ViewManagers
{
    public interface IRoundScorecardViewManager : IBaseViewManager, IProgressViewManager
    {
        IRoundScorecardProvider ScorecardProvider { get; }

        void UpdateUi();

        void OnScorecardUpdated();

        void ShowEditGuestView(PlayerScorecard scorecard);
    }
}
