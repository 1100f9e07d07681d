/*
 * Forwards competition invite operations to an injected ICompetitionInvitesApi client for
 * ICompetitionInvitesService. Most methods wrap one client call in a lambda for the inherited
 * GetHttpRequestResult. The ignore, decline and revoke methods await that same helper and discard
 * whatever it yields. Fetching the invite received for a competition differs from the others: it
 * turns a Refit ApiException with status 404 into a null result, so callers see a missing invite
 * as absent rather than as an error.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Golf.Abstractions;
using Golf.Abstractions.Paging;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.GraphApi.Refit;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Invite;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.CompetitionInvite;
using CyleRa.Services.Graph.Abstractions.V2.Models.Invite;
using Refit;

namespace CyleRa.Compete.Services.GraphApi.Services
{
    public class CompetitionInvitesService : BaseGraphService, ICompetitionInvitesService
    {
        #region Protected Properties

        protected ICompetitionInvitesApi CompetitionInvitesApi { get; }

        #endregion

        #region Constructors

        public CompetitionInvitesService(ICompetitionInvitesApi competitionInvitesApi)
        {
            // Construction fails fast on a null client, so no method below needs its own null
            // check.
            CompetitionInvitesApi = competitionInvitesApi ?? throw new ArgumentNullException(nameof(competitionInvitesApi));
        }

        #endregion

        #region ICompetitionInvitesService

        public async Task<IList<CompetitionInvite>> SendCompetitionInvitesAsync(int competitionId, SendCompetitionInviteRequest request)
        {
            return await GetHttpRequestResult(async () =>
                await CompetitionInvitesApi.SendCompetitionInvitesAsync(competitionId, request));
        }

        /// <summary>
        /// Returns a page together with aggregate values typed as int. statusFilter defaults to no
        /// filter and is passed through unchanged.
        /// </summary>
        public async Task<PagingWithAggregatesResult<CompetitionInvite, int>> GetCompetitionInvitesAsync(int competitionId, int page, int recordsPerPage, InviteStatus? statusFilter = default)
        {
            return await GetHttpRequestResult(async () =>
                await CompetitionInvitesApi.GetCompetitionInvitesAsync(competitionId, page, recordsPerPage, statusFilter));
        }

        /// <summary>
        /// includeExpired and statusFilter are forwarded as given. The received list takes no
        /// competition id, so it is not limited to one competition.
        /// </summary>
        public async Task<PagingResult<CompetitionInvite>> GetCompetitionInvitesReceivedAsync(int page, int recordsPerPage, bool includeExpired, InviteStatus? statusFilter = null)
        {
            return await GetHttpRequestResult(async () =>
                await CompetitionInvitesApi.GetCompetitionInvitesReceivedAsync(page, recordsPerPage, includeExpired, statusFilter));
        }

        public async Task<IList<CompetitionInvite>> GetCompetitionInvitesSentAsync(int competitionId)
        {
            return await GetHttpRequestResult(async () =>
                await CompetitionInvitesApi.GetCompetitionInvitesSentAsync(competitionId));
        }

        public async Task<CompetitionInvite> GetCompetitionInviteReceivedAsync(int competitionId)
        {
                try
                {
                    return await GetHttpRequestResult(async () =>
                        await CompetitionInvitesApi.GetCompetitionInviteReceivedAsync(competitionId));
                }
                catch (ApiException e)
                {
                    // Only an ApiException that reaches this point is inspected. A 404 yields
                    // null, so callers must check for null. Any other status code propagates the
                    // exception, and other exception types are never caught here.
                    if (e.StatusCode == System.Net.HttpStatusCode.NotFound)
                    {
                        return null;
                    }
                    throw e;
                }
        }

        public async Task IgnoreCompetitionInviteAsync(int competitionId)
        {
            // The helper is awaited only for completion or failure; any value it returns is
            // ignored.
            await GetHttpRequestResult(async () => await CompetitionInvitesApi.IgnoreCompetitionInviteAsync(competitionId));
        }

        public async Task DeclineCompetitionInviteAsync(int competitionId)
        {
            await GetHttpRequestResult(async () => await CompetitionInvitesApi.DeclineCompetitionInviteAsync(competitionId));
        }

        public async Task RevokeCompetitionInviteAsync(int competitionId, string customerId)
        {
            await GetHttpRequestResult(async () => await CompetitionInvitesApi.RevokeCompetitionInviteAsync(competitionId, customerId));
        }

        public async Task RevokeCompetitionInviteByEmailAsync(int competitionId, string emailAddress)
        {
            await GetHttpRequestResult(async () => await CompetitionInvitesApi.RevokeCompetitionInviteByEmailAsync(competitionId, emailAddress));
        }

        #endregion
    }
}
