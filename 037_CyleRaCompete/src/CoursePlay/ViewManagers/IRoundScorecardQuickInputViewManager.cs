/*
 * Quick score entry on top of the score input contract, which itself extends
 * IRoundScorecardViewManager: open and close the quick input with a HoleScoreChange and handler,
 * refresh its toggle and the next and previous hole buttons, and scroll to a cell by IndexPair.
 */
using CyleRa.Compete.Library;
using CyleRa.Compete.Services.CoursePlay.Models;

namespace CyleRa.Compete.CoursePlay.ViewManagers
{
    public interface IRoundScorecardQuickInputViewManager : IRoundScorecardScoreInputViewManager
    {
        void ShowQuickScoreInputView(
            HoleScoreChange scoreChangeContext,
            HoleScoreChangedHandler scoreChangedCallback);

        void CloseQuickScoreInputView();

        void UpdateQuickScoreToggle();

        void ScrollToCellIfNeeded(IndexPair indexPair);

        void UpdateNextHoleButton(bool showOrHide);

        void UpdatePreviousHoleButton(bool showOrHide);
    }
}
