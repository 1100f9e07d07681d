/*
 * Refit client for casual-play side games. It pages templates by golf course and game format,
 * creates a side game from a template, fetches, batch-looks-up and deletes side games, reads
 * per-stage leaderboards and makes a raw conditional fetch. Every method carries
 * CustomerTokenHeader and passes side game ids as long.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Golf.Abstractions;
using Golf.Abstractions.Paging;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.LeaderBoard;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame;
using Refit;
using System.Collections.Generic;

namespace CyleRa.Compete.Services.GraphApi.Refit
{
    public interface ISideGamesApi
    {
        /// <summary>
        /// page, recordsPerPage and golfCourseId go in the query string; gameFormats is optional,
        /// defaults to null, and is sent under the singular key gameFormat.
        /// </summary>
        [Get("/api/v2/scoring/sideGames/templates")]
        [CustomerTokenHeader]
        Task<ResponseWrapper<PagingResult<SideGameTemplateSummary>>> GetSideGamesTemplateAsync(
            [AliasAs("page")] int page,
            [AliasAs("recordsPerPage")] int recordsPerPage,
            [AliasAs("golfCourseId")] int golfCourseId,
            [AliasAs("gameFormat")] int[] gameFormats = null);

        [Post("/api/v2/scoring/sideGames")]
        [CustomerTokenHeader]
        Task<ResponseWrapper<CasualPlaySideGameDetail>> CreateSideGameAsync(
            [Body] CreateSideGameFromTemplateRequest request);

        [Delete("/api/v2/scoring/sideGames/{sideGameId}")]
        [CustomerTokenHeader]
        Task<EmptyResponse> DeleteSideGameAsync([AliasAs("sideGameId")] long sideGameId);

        [Get("/api/v2/scoring/sideGames/{sideGameId}")]
        [CustomerTokenHeader]
        Task<ResponseWrapper<CasualPlaySideGameDetail>> GetSideGameAsync(
            [AliasAs("sideGameId")] long sideGameId);

        /// <summary>
        /// The ids to look up travel in the POST body rather than the URL, and the summaries come
        /// back as a wrapped list.
        /// </summary>
        [Post("/api/v2/scoring/sideGames/lookup")]
        [CustomerTokenHeader]
        Task<ResponseWrapper<IList<CasualPlaySideGameSummary>>> LookupSideGamesAsync([Body] LookupSideGamesByIdRequest request);

        /// <summary>
        /// stageOrder picks the stage as a path segment; the result is a list of individual
        /// leaderboard entries for that stage.
        /// </summary>
        [Get("/api/v2/scoring/sideGames/{sideGameId}/stages/{stageOrder}")]
        [CustomerTokenHeader]
        Task<ResponseWrapper<IList<IndividualLeaderBoardEntryBase>>> GetSideGameLeaderboardsAsync(
            [AliasAs("sideGameId")] long sideGameId,
            [AliasAs("stageOrder")] long stageOrder);

        /// <summary>
        /// Uses the same route as GetSideGameAsync, but sends eTagValue as If-None-Match and
        /// returns the raw response, so the caller can handle a 304 Not Modified and read the new
        /// ETag itself.
        /// </summary>
        [Get("/api/v2/scoring/sideGames/{sideGameId}")]
        [CustomerTokenHeader]
        Task<HttpResponseMessage> GetSideGameRawAsync(
            [Header("If-None-Match")] string eTagValue,
            [AliasAs("sideGameId")] long sideGameId);
    }
}
