/*
 * Reads the divisions of a competition in three ways: all of them, one by division id, or a score
 * summary for each.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;

namespace CyleRa.Compete.Services.GraphApi.Interfaces
{
    public interface ICompetitionDivisionsService
    {
        Task<IList<CompetitionDivisionSummary>> GetDivisionsAsync(int competitionId);

        Task<CompetitionDivisionSummary> GetDivisionAsync(int competitionId, int divisionId);

        Task<IList<CompetitionDivisionScoreSummary>> GetDivisionScoreSummariesAsync(int competitionId);
    }
}
