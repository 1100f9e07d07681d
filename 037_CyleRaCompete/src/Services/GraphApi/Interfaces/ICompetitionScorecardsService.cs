/*
 * Links a player round to a competition entry and returns the entry; the round is identified by
 * its own id plus competition, division and round ids.
 */
using System.Threading.Tasks;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;

namespace CyleRa.Compete.Services.GraphApi.Interfaces
{
    public interface ICompetitionScorecardsService
    {
        Task<CompetitionDivisionEntry> LinkPlayerRoundToCompetitionEntryAsync(int competitionId, int divisionId, int roundId, int playerRoundId);
    }
}
