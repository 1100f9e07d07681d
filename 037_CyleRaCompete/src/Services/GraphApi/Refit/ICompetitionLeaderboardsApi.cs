/*
 * Declares the leaderboard and favorite calls on the /api/v2/compete routes, all marked
 * CustomerTokenHeader; favorites sit under a favorites segment instead of Leaderboard/Favorite.
 */
using System.Threading.Tasks;
using Golf.Abstractions;
using Golf.Abstractions.Paging;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.LeaderBoard;
using Refit;

namespace CyleRa.Compete.Services.GraphApi.Refit
{
    public interface ICompetitionLeaderboardsApi
    {
        /// <summary>
        /// Here roundId is a path segment, selecting one leaderboard per division and round, while
        /// page and recordsPerPage become query parameters.
        /// </summary>
        [CustomerTokenHeader]
        [Get("/api/v2/compete/competitions/{competitionId}/divisions/{divisionId}/rounds/{roundId}/leaderBoard?")]
        Task<ResponseWrapper<PagingResult<IndividualLeaderBoardEntryBase>>> GetCompetitionLeaderboardAsync(int competitionId, int divisionId, int roundId, int page, int recordsPerPage);

        [CustomerTokenHeader]
        [Post("/api/v2/compete/competitions/{competitionId}/favorites")]
        Task<EmptyResponse> AddFavoriteGolferAsync(int competitionId, [Body]CreateCompetitionFavoriteGolferRequest request);

        [CustomerTokenHeader]
        [Delete("/api/v2/compete/competitions/{competitionId}/favorites/{playerCustomerId}")]
        Task<EmptyResponse> RemoveFavoriteGolferAsync(int competitionId, string playerCustomerId);

        /// <summary>
        /// This route has no query written in it, so Refit appends page and recordsPerPage itself.
        /// </summary>
        [CustomerTokenHeader]
        [Get("/api/v2/compete/competitions/{competitionId}/favorites")]
        Task<ResponseWrapper<PagingResult<CustomerProfileSummary>>> GetCompetitionFavoriteGolfersAsync(int competitionId, int page, int recordsPerPage);
    }
}
