/*
 * Round history screen callbacks: not authenticated, empty history, a list update carrying the
 * items with a CollectionChange, removal at a position, and opening one round's scorecard.
 */
using System.Collections.Generic;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Library;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;

namespace CyleRa.Compete.CoursePlay.ViewManagers
{
    public interface IRoundHistoryViewManager : IBaseViewManager, IProgressViewManager
    {
        void OnNotAuthenticated();

        void OnRoundHistoryEmpty();

        void OnRoundHistoryUpdated(
            IList<RoundHistoryItem> items,
            CollectionChange collectionChange);

        /// <summary>
        /// Receives both the round detail and an IScoresGamesProvider, so the scorecard screen gets
        /// its data source from the caller.
        /// </summary>
        void ShowRoundScorecard(
            PlayerRoundDetail playerRound,
            IScoresGamesProvider scoresGamesProvider);

        void OnPlayerRoundRemoved(int position);
    }
}
