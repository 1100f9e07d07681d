/*
 * Reads a paged leaderboard for one competition, division and round, and manages a competition's
 * favorite golfers.
 */
using System.Threading.Tasks;
using Golf.Abstractions.Paging;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.LeaderBoard;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;

namespace CyleRa.Compete.Services.GraphApi.Interfaces
{
    public interface ICompetitionLeaderboardsService
    {
        Task<PagingResult<IndividualLeaderBoardEntryBase>> GetCompetitionLeaderboardAsync(int competitionId,
            int divisionId, int roundId, int page, int recordsPerPage);

        /// <summary>
        /// Adding a favorite takes a request body, while removing one needs only the player's
        /// customer id.
        /// </summary>
        Task AddFavoriteGolferAsync(int competitionId, CreateCompetitionFavoriteGolferRequest request);
        Task RemoveFavoriteGolferAsync(int competitionId, string playerCustomerId);
        /// <summary>
        /// Favorites come back as paged customer profile summaries.
        /// </summary>
        Task<PagingResult<CustomerProfileSummary>> GetCompetitionFavoriteGolfersAsync(int competitionId,
            int page, int recordsPerPage);
    }
}
