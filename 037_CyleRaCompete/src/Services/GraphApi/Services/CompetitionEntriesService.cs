/*
 * Wraps an ICompetitionEntriesApi client to create, list, withdraw and disqualify competition
 * entries for ICompetitionEntriesService. Each method builds a lambda that calls the client with
 * the same arguments and hands it to the inherited GetHttpRequestResult, whose awaited value
 * becomes the result. No filtering, paging or validation happens here: page numbers, flags, ids
 * and the request body reach the client exactly as given.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Golf.Abstractions.Paging;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.GraphApi.Refit;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;

namespace CyleRa.Compete.Services.GraphApi.Services
{
    public class CompetitionEntriesService : BaseGraphService, ICompetitionEntriesService
    {
        #region Protected Properties

        protected ICompetitionEntriesApi CompetitionEntriesApi { get; }

        #endregion

        #region Constructors

        public CompetitionEntriesService(ICompetitionEntriesApi competitionEntriesApi)
        {
            // A null client fails immediately with ArgumentNullException instead of surfacing
            // later as a null reference during a request.
            CompetitionEntriesApi = competitionEntriesApi ?? throw new ArgumentNullException(nameof(competitionEntriesApi));
        }

        #endregion

        #region ICompetitionEntriesService

        /// <summary>
        ///  Creates a new Competition Entry for the current player.
        /// </summary>
        public async Task<CompetitionDivisionEntry> CreateCompetitionEntryAsync(int competitionId, int divisionId, EnterCompetitionRequest request)
        {
            return await GetHttpRequestResult(async () =>
                await CompetitionEntriesApi.CreateCompetitionEntryAsync(competitionId, divisionId, request));
        }

        public async Task<IList<CompetitionDivisionEntry>> GetMyCompetitionEntriesAsync(int competitionId)
        {
            return await GetHttpRequestResult(async () =>
                await CompetitionEntriesApi.GetMyCompetitionEntriesAsync(competitionId));
        }

        /// <summary>
        /// Both filter flags default to null and are forwarded as null, leaving the client to
        /// decide how an unset filter is sent. Page and recordsPerPage are passed on without any
        /// range check.
        /// </summary>
        public async Task<PagingResult<CompetitionDivisionEntry>> GetAllCompetitionEntriesAsync(int competitionId, int divisionId, int page, int recordsPerPage, bool? isWithdrawn = null, bool? isDisqualified = null)
        {
            return await GetHttpRequestResult(async () =>
                await CompetitionEntriesApi.GetAllCompetitionEntriesAsync(competitionId, divisionId, page, recordsPerPage, isWithdrawn, isDisqualified));
        }

        public async Task<CompetitionDivisionEntry> WithdrawCompetitionEntryAsync(int competitionId, int divisionId)
        {
            return await GetHttpRequestResult(async () =>
                await CompetitionEntriesApi.WithdrawCompetitionEntryAsync(competitionId, divisionId));
        }

        /// <summary>
        /// customerId is forwarded unchecked, so a null or empty value reaches the client as is.
        /// </summary>
        public async Task<CompetitionDivisionEntry> DisqualifyCompetitionEntryAsync(int competitionId, int divisionId, string customerId)
        {
            return await GetHttpRequestResult(async () =>
                await CompetitionEntriesApi.DisqualifyCompetitionEntryAsync(competitionId, divisionId, customerId));
        }

        #endregion
    }
}
