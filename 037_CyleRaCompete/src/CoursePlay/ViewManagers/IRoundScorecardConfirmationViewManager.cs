/*
 * Confirmation screen that exposes the RoundScorecard it shows and redraws through UpdateUi.
 */
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Services.CoursePlay.Models;

namespace CyleRa.Compete.CoursePlay.ViewManagers
{
    public interface IRoundScorecardConfirmationViewManager : IBaseViewManager
    {
        RoundScorecard RoundScorecard { get; }

        void UpdateUi();
    }
}
