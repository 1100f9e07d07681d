/*
 * Sends competition invites and handles them from both sides. The sender lists invites and revokes
 * them by customer or by email; the receiver lists, ignores or declines them. Calls are keyed by
 * competition id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Golf.Abstractions.Paging;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Invite;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.CompetitionInvite;
using CyleRa.Services.Graph.Abstractions.V2.Models.Invite;

namespace CyleRa.Compete.Services.GraphApi.Interfaces
{
    public interface ICompetitionInvitesService
    {
        Task<IList<CompetitionInvite>> SendCompetitionInvitesAsync(int competitionId, SendCompetitionInviteRequest request);
        /// <summary>
        /// Returns a page plus int aggregates alongside the invites; the status filter is optional.
        /// </summary>
        Task<PagingWithAggregatesResult<CompetitionInvite, int>> GetCompetitionInvitesAsync(int competitionId, int page, int recordsPerPage, InviteStatus? statusFilter = null);
        /// <summary>
        /// Lists received invites across competitions, paged; includeExpired decides whether
        /// expired invites are part of the page.
        /// </summary>
        Task<PagingResult<CompetitionInvite>> GetCompetitionInvitesReceivedAsync(int page, int recordsPerPage, bool includeExpired, InviteStatus? statusFilter = null);

        Task<IList<CompetitionInvite>> GetCompetitionInvitesSentAsync(int competitionId);
        Task<CompetitionInvite> GetCompetitionInviteReceivedAsync(int competitionId);

        Task IgnoreCompetitionInviteAsync(int competitionId);
        Task DeclineCompetitionInviteAsync(int competitionId);
        Task RevokeCompetitionInviteAsync(int competitionId, string customerId);
        Task RevokeCompetitionInviteByEmailAsync(int competitionId, string emailAddress);
    }
}
