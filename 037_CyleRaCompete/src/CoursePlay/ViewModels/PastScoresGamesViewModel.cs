using System;
using System.Net.Http;
using System.Threading.Tasks;

using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
    public class PastScoresGamesViewModel : ScoresGamesViewModel
    {
        #region Properties

        /// <summary>Helper property to return the ViewManager as an IPastScoresGamesViewManager type object</summary>
        protected IPastScoresGamesViewManager PastScoresGamesViewManager => ViewManager as IPastScoresGamesViewManager;

        #endregion

        #region Ctor

        public PastScoresGamesViewModel(IPastScoresGamesViewManager viewManager, IPlayerRoundsService roundsService, PlayerRoundDetail playerRound) :
            base(viewManager, roundsService, playerRound)
        {
        }

        #endregion
        #region Methods
        public void AcceptScorecardAsync()
        {
            // Returns at once; the service call and the close run on a thread-pool thread, so
            // callers cannot await either. A failed call is shown as an error and the view stays
            // open.
            Task.Run(async () =>
            {
                try
                {
                    await RoundsService.AcceptSharedScorecardPlayerRoundAsync(PlayerRound.PlayerRoundId);
                    // Closing touches the view, so it goes back to the UI thread, and only after the
                    // accept call completes without throwing.
                    RunOnUiThread(PastScoresGamesViewManager.CloseScoresGamesView);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
            });
        }

        public void DeleteScorecardAsync()
        {
            Task.Run(async () =>
            {
                try
                {
                    // Unlike accepting, deleting needs both the shared scorecard id and the player
                    // round id.
                    await RoundsService.DeleteSharedScorecardPlayerRoundAsync(SharedScorecard.SharedScorecardId, PlayerRound.PlayerRoundId);
                    RunOnUiThread(PastScoresGamesViewManager.CloseScoresGamesView);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
            });
        }
        #endregion
    }
}
