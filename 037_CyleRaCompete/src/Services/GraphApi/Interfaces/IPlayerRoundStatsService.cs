/*
 * Fetches a round statistics summary, parameterized by a number of holes.
 */
using System.Threading.Tasks;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;

namespace CyleRa.Compete.Services.GraphApi.Interfaces
{
    public interface IPlayerRoundStatsService
    {
        Task<GetPlayerRoundStatsSummaryResponse> GetPlayerRoundStatisticsAsync(int numberOfHoles);
    }
}
