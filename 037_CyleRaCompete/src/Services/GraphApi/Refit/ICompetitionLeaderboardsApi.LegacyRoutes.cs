/*
 * Describes Refit calls for competition leaderboards and favorite golfers on the /v2/Competitions
 * routes: a paged division leaderboard, adding and removing a favorite, and paging the favorites
 * as customer profile summaries.
 */
using System.Threading.Tasks;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.LeaderBoard;
using Golf.Abstractions;
using Golf.Abstractions.Paging;
using Refit;

namespace CyleRa.Compete.Services.GraphApi.Refit
{
    [Headers("Accept: application/json")]
    [Preserve(AllMembers = true)]
    public interface ICompetitionLeaderboardsApi
    {
        /// <summary>
        /// roundId is aliased but has no placeholder in the route, so it travels in the query
        /// string with page and recordsPerPage rather than in the path.
        /// </summary>
        [Get("/v2/Competitions/{competitionId}/Divisions/{divisionId}/Leaderboard")]
        Task<ResponseWrapper<PagingResult<IndividualLeaderBoardEntryBase>>> GetCompetitionLeaderboardAsync(
            [AliasAs("competitionId")] int competitionId,
            [AliasAs("divisionId")] int divisionId,
            [AliasAs("roundId")] int roundId,
            int page,
            int recordsPerPage);

        /// <summary>
        /// The favorite routes are per competition, not per division. The golfer to add is given in
        /// the request body, while removal names the player's customer id in the path.
        /// </summary>
        [Post("/v2/Competitions/{competitionId}/Leaderboard/Favorite")]
        Task<EmptyResponse> AddFavoriteGolferAsync([AliasAs("competitionId")] int competitionId,
            [Body] CreateCompetitionFavoriteGolferRequest request);

        [Delete("/v2/Competitions/{competitionId}/Leaderboard/Favorite/{playerCustomerId}")]
        Task<EmptyResponse> RemoveFavoriteGolferAsync([AliasAs("competitionId")] int competitionId,
            [AliasAs("playerCustomerId")] string playerCustomerId);

        /// <summary>
        /// The query string is written into the template, so page and recordsPerPage fill those
        /// placeholders.
        /// </summary>
        [Get("/v2/Competitions/{competitionId}/Leaderboard/Favorite?page={page}&recordsPerPage={recordsPerPage}")]
        Task<ResponseWrapper<PagingResult<CustomerProfileSummary>>> GetCompetitionFavoriteGolfersAsync(
            [AliasAs("competitionId")] int competitionId,
            int page,
            int recordsPerPage);
    }
}
