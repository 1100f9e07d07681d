/*
 * Competition closing screen: exposes the long CompetitionId, receives detail items, and opens a
 * player scorecard, a closing summary, the leaderboard or the detail view.
 */
using System.Collections.Generic;
using CyleRa.Compete.Base.ViewManagers;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    public interface ICloseCompetitionViewManager : IProgressViewManager, IBaseViewManager
    {
        long CompetitionId { get; }

        void CompetitionDetailsResponse(List<BaseCompDetailItem> itemsList);

        /// <summary>
        /// Both types are named by namespace path rather than imported; PlayerInfo is the type
        /// IRoundScorecardPlayerViewManager also exposes.
        /// </summary>
        void ShowPlayerScorecard(
            Compete.Services.CoursePlay.Interfaces.IRoundScorecardProvider scorecardProvider,
            Compete.CoursePlay.ViewManagers.PlayerInfo playerInfo);

        void ShowCloseCompetitionSummary(List<BaseCompDetailItem> items);

        void ShowLeaderboard(long id);

        void ShowCompetitionDetail();
    }
}
