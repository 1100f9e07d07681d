/*
 * Links a player's round to a competition entry by calling an injected ICompetitionScorecardsApi
 * client through the inherited GetHttpRequestResult, and returns the division entry the client
 * yields.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.GraphApi.Refit;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;

namespace CyleRa.Compete.Services.GraphApi.Services
{
    public class CompetitionScorecardsService : BaseGraphService, ICompetitionScorecardsService
    {
        #region Protected Properties

        protected ICompetitionScorecardsApi ScorecardsApi { get; }

        #endregion

        #region Constructors

        public CompetitionScorecardsService(ICompetitionScorecardsApi scorecardsApi)
        {
            // A null client throws at construction.
            ScorecardsApi = scorecardsApi ?? throw new ArgumentNullException(nameof(scorecardsApi));
        }

        #endregion

        #region ICompetitionScorecardsService Members

        public async Task<CompetitionDivisionEntry> LinkPlayerRoundToCompetitionEntryAsync(int competitionId, int divisionId, int roundId, int playerRoundId)
        {
            // Only playerRoundId goes into the request body. The competition, division and round
            // ids are passed to the client call as separate arguments.
            return await GetHttpRequestResult(async () => await ScorecardsApi.LinkPlayerRoundToCompetitionEntryAsync(competitionId, divisionId, roundId, new CyleRa.Services.Graph.Abstractions.V2.Contracts.Competition.SubmitPlayerRoundToCompetitionEntryRequest() { PlayerRoundId = playerRoundId }));
        }

        #endregion
    }
}
