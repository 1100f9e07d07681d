/*
 * Exposes competition division lookups through ICompetitionDivisionsService by forwarding each
 * request to an injected ICompetitionDivisionsApi client. Every method passes its ids unchanged
 * inside a lambda given to the inherited GetHttpRequestResult, so results and failures are handled
 * by that base method rather than by this class. The service holds no state beyond the client
 * reference.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.GraphApi.Refit;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;

namespace CyleRa.Compete.Services.GraphApi.Services
{
    public class CompetitionDivisionsService : BaseGraphService, ICompetitionDivisionsService
    {
        #region Protected Properties

        /// <summary>
        /// Set once in the constructor and never reassigned, so every call in this service goes
        /// through the same client instance.
        /// </summary>
        protected ICompetitionDivisionsApi CompetitionDivisionsApi { get; }

        #endregion

        #region Constructors

        public CompetitionDivisionsService(ICompetitionDivisionsApi competitionDivisionsApi)
        {
            // Rejects a null client at construction time, so the methods below can call it without
            // their own null checks.
            CompetitionDivisionsApi = competitionDivisionsApi ?? throw new ArgumentNullException(nameof(competitionDivisionsApi));
        }

        #endregion

        #region ICompetitionDivisionsService

        /// <summary>
        /// Get the divisions associated with the given competitionId.
        /// </summary>
        public async Task<IList<CompetitionDivisionSummary>> GetDivisionsAsync(int competitionId)
        {
            return await GetHttpRequestResult(async () =>
                await CompetitionDivisionsApi.GetDivisionsAsync(competitionId));
        }

        /// <summary>
        /// Get the division for the specified id.
        /// </summary>
        public async Task<CompetitionDivisionSummary> GetDivisionAsync(int competitionId, int divisionId)
        {
            return await GetHttpRequestResult(async () =>
                await CompetitionDivisionsApi.GetDivisionAsync(competitionId, divisionId));
        }

        /// <summary>
        /// Get the Division Score Summaries for the given competitionId.
        /// </summary>
        public async Task<IList<CompetitionDivisionScoreSummary>> GetDivisionScoreSummariesAsync(int competitionId)
        {
            return await GetHttpRequestResult(async () =>
                await CompetitionDivisionsApi.GetDivisionScoreSummariesAsync(competitionId));
        }

        #endregion
    }
}
