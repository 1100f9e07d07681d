/*
 * Looks up the current user's competition entry for one division and fetches all entries of a
 * division. The first overload asks the service for the user's entries in a competition. The
 * second reads an already loaded CompetitionDetail and makes no service call. The paging overload
 * asks for page 1 with int.MaxValue records per page, so one page holds every entry.
 */
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using System.Linq;
using System.Threading.Tasks;

namespace CyleRa.Compete.Services.GraphApi.Interfaces
{
    public static class CompetitionEntriesServiceExtensions
    {
        public static async Task<CompetitionDivisionEntry> GetMyCompetitionEntryAsync(this ICompetitionEntriesService entriesService, int competitionId, int divisionId)
        {
            var entries = await entriesService?.GetMyCompetitionEntriesAsync(competitionId);

            // If the user has several entries in the division, the first one returned wins; with
            // no match the result is null.
            return entries?.FirstOrDefault(x => x.DivisionId == divisionId);
        }

        /// <summary>
        /// Every entry of the division, withdrawn and disqualified ones included, in one page.
        /// </summary>
        public static Task<Golf.Abstractions.Paging.PagingResult<CompetitionDivisionEntry>> GetAllCompetitionEntriesAsync(this ICompetitionEntriesService entriesService, int competitionId, int divisionId)
        {
            return entriesService.GetAllCompetitionEntriesAsync(competitionId, divisionId, 1, int.MaxValue);
        }

        /// <summary>
        /// The service argument is unused; the result comes from UserEntries on the detail and is
        /// wrapped in an already completed task.
        /// </summary>
        public static Task<CompetitionDivisionEntry> GetMyCompetitionEntryAsync(this ICompetitionEntriesService _, CompetitionDetail competitionDetail, int divisionId)
        {
            var entries = competitionDetail?.UserEntries;

            var entry = entries?.FirstOrDefault(x => x.DivisionId == divisionId);

            return Task.FromResult(entry);
        }
    }
}
