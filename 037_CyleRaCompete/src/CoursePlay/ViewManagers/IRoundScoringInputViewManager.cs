/*
 * Score entry dialog for one HoleScoreChange: exposes that context, refreshes stroke and other
 * score limits separately, and restores stroke, other score and fairway values separately.
 */
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Services.CoursePlay.Models;

namespace CyleRa.Compete.CoursePlay.ViewManagers
{
    public interface IRoundScoringInputViewManager : IBaseViewManager
    {
        HoleScoreChange ScoreChangeContext { get; }

        void UpdateUi();

        void UpdateStrokeScoreLimit();

        void UpdateOtherScoreLimits();

        void RestoreStrokeScoreValue();

        void RestoreOtherScoreValues();

        void RestoreFairwayValue();
    }
}
