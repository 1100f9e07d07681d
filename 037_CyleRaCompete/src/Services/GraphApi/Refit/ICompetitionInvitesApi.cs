/*
 * Declares the invite calls on the /api/v2/compete routes, with each of the nine calls marked
 * CustomerTokenHeader. Ignore and decline are PATCH here rather than PUT, and revocation goes
 * under invites/sent with customer or email subpaths. statusFilter has no default value, so
 * callers must pass it, even as null.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Golf.Abstractions;
using Golf.Abstractions.Paging;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Invite;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.CompetitionInvite;
using CyleRa.Services.Graph.Abstractions.V2.Models.Invite;
using Refit;

namespace CyleRa.Compete.Services.GraphApi.Refit
{
    public interface ICompetitionInvitesApi
    {
        [CustomerTokenHeader]
        [Post("/api/v2/compete/competitions/{competitionId}/invites")]
        Task<ResponseWrapper<IList<CompetitionInvite>>> SendCompetitionInvitesAsync(int competitionId, [Body] SendCompetitionInviteRequest request);

        /// <summary>
        /// Every parameter other than competitionId goes into the query string, and a null
        /// statusFilter is omitted.
        /// </summary>
        [CustomerTokenHeader]
        [Get("/api/v2/compete/competitions/{competitionId}/invites?")]
        Task<ResponseWrapper<PagingWithAggregatesResult<CompetitionInvite, int>>> GetCompetitionInvitesAsync(int competitionId, int page, int recordsPerPage, InviteStatus? statusFilter);

        /// <summary>
        /// This invites/received path is literal and carries no competition id, unlike the
        /// per-competition invites/received route below. Paging, includeExpired and statusFilter
        /// are all query parameters.
        /// </summary>
        [CustomerTokenHeader]
        [Get("/api/v2/compete/competitions/invites/received?")]
        Task<ResponseWrapper<PagingResult<CompetitionInvite>>> GetCompetitionInvitesReceivedAsync(int page, int recordsPerPage, bool includeExpired, InviteStatus? statusFilter);

        /// <summary>
        /// The sent and received routes for one competition differ only in their last segment and
        /// in returning a list versus a single invite.
        /// </summary>
        [CustomerTokenHeader]
        [Get("/api/v2/compete/competitions/{competitionId}/invites/sent")]
        Task<ResponseWrapper<IList<CompetitionInvite>>> GetCompetitionInvitesSentAsync(int competitionId);

        [CustomerTokenHeader]
        [Get("/api/v2/compete/competitions/{competitionId}/invites/received")]
        Task<ResponseWrapper<CompetitionInvite>> GetCompetitionInviteReceivedAsync(int competitionId);

        [CustomerTokenHeader]
        [Patch("/api/v2/compete/competitions/{competitionId}/invites/ignore")]
        Task<EmptyResponse> IgnoreCompetitionInviteAsync(int competitionId);

        [CustomerTokenHeader]
        [Patch("/api/v2/compete/competitions/{competitionId}/invites/decline")]
        Task<EmptyResponse> DeclineCompetitionInviteAsync(int competitionId);

        [CustomerTokenHeader]
        [Delete("/api/v2/compete/competitions/{competitionId}/invites/sent/customer/{customerId}")]
        Task<EmptyResponse> RevokeCompetitionInviteAsync(int competitionId, string customerId);

        [CustomerTokenHeader]
        [Delete("/api/v2/compete/competitions/{competitionId}/invites/sent/email/{emailAddress}")]
        Task<EmptyResponse> RevokeCompetitionInviteByEmailAsync(int competitionId, string emailAddress);
    }
}
