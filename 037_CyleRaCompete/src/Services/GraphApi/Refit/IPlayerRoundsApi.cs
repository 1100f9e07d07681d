/*
 * Refit client for player rounds and shared scorecards on the v2 scoring routes. Refit builds each
 * HTTP request from the route template: AliasAs names fill the placeholders or query keys, and
 * Body parameters are serialized into the request. Every method carries CustomerTokenHeader. Round
 * calls return the round wrapped in ResponseWrapper, and shared scorecard state changes return
 * EmptyResponse. One method returns the raw HttpResponseMessage for conditional fetches.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Golf.Abstractions;
using Golf.Abstractions.Paging;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
using Refit;

namespace CyleRa.Compete.Services.GraphApi.Refit
{
    public interface IPlayerRoundsApi
    {
        [Post("/api/v2/scoring/playerRounds")]
        [CustomerTokenHeader]
        Task<ResponseWrapper<PlayerRound>> CreatePlayerRoundAsync(
            [Body] CreatePlayerRoundRequest request);

        /// <summary>
        /// The guest round hangs under the parent playerRoundId in the path, and the guest details
        /// travel in the body.
        /// </summary>
        [Post("/api/v2/scoring/playerRounds/{playerRoundId}/guestRounds")]
        [CustomerTokenHeader]
        Task<ResponseWrapper<PlayerRound>> CreateGuestPlayerRoundAsync(
            int playerRoundId,
            [Body] AddGuestRoundRequest request);

        /// <summary>
        /// The query keys are page, recordsPerPage and finalizedOnly; the last differs from the C#
        /// parameter name, so changing the alias changes the wire contract. finalizedRoundsOnly
        /// defaults to null, so callers may leave it out.
        /// </summary>
        [Get("/api/v2/scoring/playerRounds")]
        [CustomerTokenHeader]
        Task<ResponseWrapper<PagingResult<PlayerRoundSummary>>> GetPlayerRoundsAsync(
            [AliasAs("page")] int page,
            [AliasAs("recordsPerPage")] int recordsPerPage,
            [AliasAs("finalizedOnly")] bool? finalizedRoundsOnly = null);

        /// <summary>
        /// competitionId has no placeholder in the route, so Refit sends it in the query string.
        /// </summary>
        [Get("/api/v2/scoring/playerRounds/{playerRoundId}?")]
        [CustomerTokenHeader]
        Task<ResponseWrapper<PlayerRound>> GetPlayerRoundAsync(
            [AliasAs("playerRoundId")] int playerRoundId,
            [AliasAs("competitionId")] int? competitionId);

        /// <summary>
        /// Uses PATCH, while the hole-score calls below use PUT; competitionId goes in the query as
        /// in GetPlayerRoundAsync.
        /// </summary>
        [Patch("/api/v2/scoring/playerRounds/{playerRoundId}?")]
        [CustomerTokenHeader]
        Task<ResponseWrapper<PlayerRound>> UpdatePlayerRoundAsync(
            [AliasAs("playerRoundId")] int playerRoundId,
            [AliasAs("competitionId")] int? competitionId,
            [Body] EditPlayerRoundRequest request);

        [Put("/api/v2/scoring/playerRounds/{playerRoundId}/holes?")]
        [CustomerTokenHeader]
        Task<ResponseWrapper<PlayerRound>> UpdatePlayerRoundHoleScoresAsync(
            [AliasAs("playerRoundId")] int playerRoundId,
            [AliasAs("competitionId")] int? competitionId,
            [Body] SetHoleScoreRequest request);

        /// <summary>
        /// Reset is a PUT to the resetScore sub-route, with the holes to reset in the JSON body.
        /// </summary>
        [Put("/api/v2/scoring/playerRounds/{playerRoundId}/holes/resetScore?")]
        [CustomerTokenHeader]
        Task<ResponseWrapper<PlayerRound>> ResetPlayerRoundHoleScoresAsync(
            [AliasAs("playerRoundId")] int playerRoundId,
            [AliasAs("competitionId")] int? competitionId,
            [Body] ResetHoleScoresRequest request);

        /// <summary>
        /// No body is sent; competitionId, absent from the route, becomes a query parameter.
        /// </summary>
        [Post("/api/v2/scoring/playerRounds/{playerRoundId}/finalize")]
        [CustomerTokenHeader]
        Task<ResponseWrapper<PlayerRound>> FinalizePlayerRoundAsync(
            [AliasAs("playerRoundId")] int playerRoundId,
            [AliasAs("competitionId")] int? competitionId);

        /// <summary>
        /// Returns the parsed scorecard; GetSharedScorecardRawAsync calls the same route when the
        /// caller needs the response headers.
        /// </summary>
        [Get("/api/v2/scoring/sharedScorecards/{sharedScorecardId}")]
        [CustomerTokenHeader]
        Task<ResponseWrapper<CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SharedScorecard.SharedScorecard>> GetSharedScorecardAsync(
            [AliasAs("sharedScorecardId")] int sharedScorecardId);

        [Delete("/api/v2/scoring/sharedScorecards/{sharedScorecardId}/rounds/{playerRoundId}")]
        [CustomerTokenHeader]
        Task<EmptyResponse> DeleteSharedScorecardPlayerRoundAsync(
            [AliasAs("sharedScorecardId")] int sharedScorecardId,
            [AliasAs("playerRoundId")] int playerRoundId);

        /// <summary>
        /// Accept is a PUT, while reject below is a DELETE on its own sub-route; both return
        /// EmptyResponse, so no updated round comes back.
        /// </summary>
        [Put("/api/v2/scoring/playerRounds/{playerRoundId}/accept")]
        [CustomerTokenHeader]
        Task<EmptyResponse> AcceptSharedScorecardPlayerRoundAsync(
            [AliasAs("playerRoundId")] int playerRoundId);

        [Delete("/api/v2/scoring/playerRounds/{playerRoundId}/reject")]
        [CustomerTokenHeader]
        Task<EmptyResponse> RejectSharedScorecardPlayerRoundAsync(
            [AliasAs("playerRoundId")] int playerRoundId);

        /// <summary>
        /// Sent as a DELETE to the delete sub-route of the round; like accept and reject, it
        /// returns only EmptyResponse.
        /// </summary>
        [Delete("/api/v2/scoring/playerRounds/{playerRoundId}/delete")]
        [CustomerTokenHeader]
        Task<EmptyResponse> SoftDeletePlayerRoundAsync([AliasAs("playerRoundId")] int playerRoundId);

        /// <summary>
        /// Sends eTagValue as the standard If-None-Match header, so the server may answer 304 Not
        /// Modified when the scorecard is unchanged; returning HttpResponseMessage leaves status
        /// and ETag handling to the caller.
        /// </summary>
        [Get("/api/v2/scoring/sharedScorecards/{sharedScorecardId}")]
        [CustomerTokenHeader]
        Task<HttpResponseMessage> GetSharedScorecardRawAsync(
            [Header("If-None-Match")] string eTagValue,
            [AliasAs("sharedScorecardId")] int sharedScorecardId);
    }
}
