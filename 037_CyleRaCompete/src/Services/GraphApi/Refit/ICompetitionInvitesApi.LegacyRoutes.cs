/*
 * Describes Refit calls for competition invites on the /v2/Competitions routes. The calls send
 * invites, page a competition's invites with aggregates, page the invites the caller received,
 * read sent and received invites for one competition, ignore or decline, and revoke by customer id
 * or email address. Calls with no data to return use EmptyResponse, and the rest wrap their
 * payload in ResponseWrapper.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Invite;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.CompetitionInvite;
using CyleRa.Services.Graph.Abstractions.V2.Models.Invite;
using Golf.Abstractions;
using Golf.Abstractions.Paging;
using Refit;

namespace CyleRa.Compete.Services.GraphApi.Refit
{
    [Headers("Accept: application/json")]
    [Preserve(AllMembers = true)]
    public interface ICompetitionInvitesApi
    {
        [Post("/v2/Competitions/{competitionId}/Invites")]
        Task<ResponseWrapper<IList<CompetitionInvite>>> SendCompetitionInvitesAsync(
            [AliasAs("competitionId")] int competitionId,
            [Body] SendCompetitionInviteRequest request
        );

        /// <summary>
        /// page and recordsPerPage go into the query string; statusFilter defaults to null, and
        /// Refit leaves a null filter out of the query.
        /// </summary>
        [Get("/v2/Competitions/{competitionId}/Invites")]
        Task<ResponseWrapper<PagingWithAggregatesResult<CompetitionInvite, int>>> GetCompetitionInvitesAsync(
            [AliasAs("competitionId")] int competitionId,
            int page,
            int recordsPerPage,
            InviteStatus? statusFilter = null
        );

        /// <summary>
        /// page, recordsPerPage and includeExpired are filled from the query written into the
        /// template, and statusFilter, which is not named there, is appended as a further query
        /// parameter only when it is not null.
        /// </summary>
        [Get("/v2/Competitions/Invites/MyInvites?page={page}&recordsPerPage={recordsPerPage}&includeExpired={includeExpired}")]
        Task<ResponseWrapper<PagingResult<CompetitionInvite>>> GetCompetitionInvitesReceivedAsync(
            int page,
            int recordsPerPage,
            bool includeExpired,
            InviteStatus? statusFilter = null
        );

        /// <summary>
        /// Returns a list from the SentToMe route; the next call returns a single invite from
        /// ReceivedByMe.
        /// </summary>
        [Get("/v2/Competitions/{competitionId}/Invites/SentToMe")]
        Task<ResponseWrapper<IList<CompetitionInvite>>> GetCompetitionInvitesSentAsync(
            [AliasAs("competitionId")] int competitionId
        );

        [Get("/v2/Competitions/{competitionId}/Invites/ReceivedByMe")]
        Task<ResponseWrapper<CompetitionInvite>> GetCompetitionInviteReceivedAsync(
            [AliasAs("competitionId")] int competitionId
        );

        /// <summary>
        /// Ignore and Decline are PUTs that carry only the competition id in the route and have no
        /// body.
        /// </summary>
        [Put("/v2/Competitions/{competitionId}/Invites/Ignore")]
        Task<EmptyResponse> IgnoreCompetitionInviteAsync(
            [AliasAs("competitionId")] int competitionId
        );

        [Put("/v2/Competitions/{competitionId}/Invites/Decline")]
        Task<EmptyResponse> DeclineCompetitionInviteAsync(
            [AliasAs("competitionId")] int competitionId
        );

        /// <summary>
        /// Revocation is a DELETE keyed by the invited customer's id as a path segment.
        /// </summary>
        [Delete("/v2/Competitions/{competitionId}/Invites/{customerId}")]
        Task<EmptyResponse> RevokeCompetitionInviteAsync(
            [AliasAs("competitionId")] int competitionId,
            [AliasAs("customerId")] string customerId
        );

        /// <summary>
        /// The email address is sent as a path segment, so it is escaped like any other route
        /// value.
        /// </summary>
        [Delete("/v2/Competitions/{competitionId}/Invites/Email/{emailAddress}")]
        Task<EmptyResponse> RevokeCompetitionInviteByEmailAsync(
            [AliasAs("competitionId")] int competitionId,
           [AliasAs("emailAddress")] string emailAddress
        );
    }
}
