using System;
using System.Threading.Tasks;
using Golf.Abstractions.Paging;
using CyleRa.Compete.Services.Competitions.Models;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;

namespace CyleRa.Compete.Services.Competitions.Interfaces
{
    public static class CompetitionLookupExtensions
    {
        /// <summary>
        /// The competitions the golfer created or joined, within a year either side of now: open
        /// ones for CurrentOrFuture, completed ones for PastOrCompleted.
        /// </summary>
        public static Task<PagingResult<CompetitionDetail>> GetMyCompetitionsAsync(this ICompetitionsService competitionsService, CompetitionLookupQuery lookupQuery)
        {
            var now = DateTime.UtcNow;
            var isPast = lookupQuery?.Scope == CompetitionScope.PastOrCompleted;
            var statuses = isPast ? new[] { CompetitionStatus.Completed } : new[] { CompetitionStatus.Open };
            var rangeEnd = isPast ? now : now.AddYears(1);

            return competitionsService.GetCreatedOrJoinedCompetitions(lookupQuery?.Page ?? 1, lookupQuery?.RecordsPerPage ?? 10, now.AddYears(-1), rangeEnd, statuses);
        }
    }
}
