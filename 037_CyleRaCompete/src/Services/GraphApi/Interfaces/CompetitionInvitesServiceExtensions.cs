/*
 * Checks whether the current user received an invite to a competition, and fetches all of a
 * competition's invites in one page.
 */
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.CompetitionInvite;
using System.Threading.Tasks;

namespace CyleRa.Compete.Services.GraphApi.Interfaces
{
    public static class CompetitionInvitesServiceExtensions
    {
        public static async Task<bool> HasCompetitionInviteAsync(this ICompetitionInvitesService invitesService, int competitionId)
        {
            var invite = await invitesService?.GetCompetitionInviteReceivedAsync(competitionId);

            // Any invite object counts, whatever its status; only a null response gives false.
            return invite != null;
        }

        /// <summary>
        /// Every invite of the competition, whatever its status, in one page.
        /// </summary>
        public static Task<Golf.Abstractions.Paging.PagingWithAggregatesResult<CompetitionInvite, int>> GetCompetitionInvitesAsync(this ICompetitionInvitesService invitesService, int competitionId)
        {
            // Page 1 with int.MaxValue records per page puts every invite in that single page.
            return invitesService.GetCompetitionInvitesAsync(competitionId, 1, int.MaxValue);
        }
    }
}
