namespace CyleRa.Compete.Services.GraphApi.Refit
{
    using System.Net.Http;
    using System.Threading.Tasks;

    using Golf.Abstractions;
    using Golf.Abstractions.Paging;

    using CyleRa.Compete.Services.GraphApi.Models;
    using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
    using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
    using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SharedScorecard;

    using Refit;

    /// <summary>
    /// Api endpoint for player rounds
    /// </summary>
    public partial interface IPlayerRoundsApi
    {
        /// <summary>
        /// Creates a new player round for the authenticated user
        /// </summary>
        /// <param name="request">The player round creation request</param>
        /// <returns>The newly created <see cref="PlayerRound"/></returns>
        [Post("/players/v2/competitions/rounds")]
        Task<ResponseWrapper<PlayerRound>> CreatePlayerRoundAsync([Body] CreatePlayerRoundRequest request);

        /// <summary>
        /// Adds a guest to a player round
        /// </summary>
        /// <param name="playerRoundId">The player round to update</param>
        /// <param name="request">The guest</param>
        [Post("/players/v2/competitions/rounds/{playerRoundId}/guests")]
        Task<ResponseWrapper<PlayerRound>> CreateGuestPlayerRoundAsync(
            int playerRoundId,
            [Body] AddGuestRoundRequest request);

        /// <summary>
        /// Gets the summarized player rounds for an authenticated player
        /// </summary>
        /// <param name="page">The current page</param>
        /// <param name="recordsPerPage">The number of records per page to be returned</param>
        /// <param name="finalizedRoundsOnly">Whether or not the results should contain only Finalized Rounds</param>
        ///  <returns>A page of <see cref="PlayerRoundSummary"/></returns>
        [Get("/players/v2/competitions/rounds?page={page}&recordsPerPage={recordsPerPage}&finalizedRoundsOnly={finalizedRoundsOnly}")]
        Task<ResponseWrapper<PagingResult<PlayerRoundSummary>>> GetPlayerRoundsAsync(int page,
            int recordsPerPage,
            bool? finalizedRoundsOnly);

        /// <summary>
        /// Retrieves a player round by id
        /// </summary>
        /// <param name="playerRoundId">The player round to retrieve</param>
        /// <param name="competitionId">A competition Id for posting the round to</param>
        /// <returns>The <see cref="PlayerRound"/> by Id</returns>
        [Get("/players/v2/competitions/rounds/{playerRoundId}?competitionId={competitionId}")]
        Task<ResponseWrapper<PlayerRound>> GetPlayerRoundAsync(int playerRoundId, int? competitionId);

        /// <summary>
        /// Updates a player round
        /// </summary>
        /// <param name="playerRoundId">The player round to update</param>
        /// <param name="competitionId">A competition Id for posting the round to</param>
        /// <param name="request">The player round update request</param>
        /// <returns>The updated <see cref="PlayerRound"/></returns>
        [Put("/players/v2/competitions/rounds/{playerRoundId}?competitionId={competitionId}")]
        Task<ResponseWrapper<PlayerRound>> UpdatePlayerRoundAsync(
            int playerRoundId,
            int? competitionId,
            [Body] EditPlayerRoundRequest request);

        /// <summary>
        /// Updates the scores for a player round hole
        /// </summary>
        /// <param name="playerRoundId">The player round to update</param>
        /// <param name="competitionId">A competition Id for posting the round to</param>
        /// <param name="request">The hole number to modify</param>
        /// <returns>a wrapped <see cref="PlayerRound"/></returns>
        [Put("/players/v2/competitions/rounds/{playerRoundId}/holeScores?competitionId={competitionId}")]
        Task<ResponseWrapper<PlayerRound>> UpdatePlayerRoundHoleScoresAsync(
            int playerRoundId,
            int? competitionId,
            [Body] SetHoleScoreRequest request);

        /// <summary>
        /// Resets the specified hole scores of a player round
        /// </summary>
        /// <param name="playerRoundId">The player round to update</param>
        /// <param name="competitionId">A competition Id for posting the round to</param>
        /// <param name="request">List of hole Ids ( beginning from 1 ) that must be Reset</param>
        /// <returns>a wrapped <see cref="PlayerRound"/></returns>
        [Delete("/players/v2/competitions/rounds/{playerRoundId}/holeScores?competitionId={competitionId}&=")]
        Task<ResponseWrapper<PlayerRound>> ResetPlayerRoundHoleScoresAsync(
            int playerRoundId,
            int? competitionId,
            [Query] ResetHoleScoresRequest request);

        /// <summary>
        /// Finalizes a player round
        /// </summary>
        /// <param name="playerRoundId">The player round to update</param>
        /// <param name="competitionId">A competition Id for posting the round to</param>
        /// <returns>The player round after it has been finalized</returns>
        [Post("/players/v2/competitions/rounds/{playerRoundId}/finalize?competitionId={competitionId}")]
        Task<ResponseWrapper<PlayerRound>> FinalizePlayerRoundAsync(int playerRoundId, int? competitionId);

        /// <summary>
        /// Retrieves a shared player round by its Id
        /// Mark the Round as Shared, and then get Shared Round
        /// </summary>
        /// <param name="sharedScorecardId">The shared player round to get</param>
        /// <returns>The <see cref="SharedScorecard"/> of the shared round</returns>
        [Get("/players/v2/competitions/rounds/sharedscorecard/{sharedScorecardId}")]
        Task<ResponseWrapper<SharedScorecard>> GetSharedScorecardAsync(int sharedScorecardId);

        /// <summary>
        /// Deletes the corresponding playerRoundId from the Shared scorecard
        /// </summary>
        /// <param name="sharedScorecardId">The shared round from which to delete the player</param>
        /// <param name="playerRoundId">The player round to remove from shared scorecard</param>
        /// <returns>Returns a <see cref="EmptyResponse"/></returns>
        [Delete("/players/v2/competitions/rounds/sharedscorecard/{sharedScorecardId}/players/{playerRoundId}")]
        Task<EmptyResponse> DeleteSharedScorecardPlayerRoundAsync(int sharedScorecardId, int playerRoundId);

        /// <summary>
        /// Accepts Shared scorecards
        /// </summary>
        /// <param name="playerRoundId">The player round to accept</param>
        /// <returns>Returns a <see cref="EmptyResponse"/></returns>
        [Put("/players/v2/competitions/rounds/sharedscorecard/{playerRoundId}/accept")]
        Task<EmptyResponse> AcceptSharedScorecardPlayerRoundAsync(int playerRoundId);

        /// <summary>
        /// Declines Shared scorecards
        /// </summary>
        /// <param name="playerRoundId">The player round to decline</param>
        /// <returns>Returns a <see cref="EmptyResponse"/></returns>
        [Put("/players/v2/competitions/rounds/sharedscorecard/{playerRoundId}/decline")]
        Task<EmptyResponse> RejectSharedScorecardPlayerRoundAsync(int playerRoundId);

        /// <summary>
        /// Soft delete a player rounds given an id
        /// </summary>
        /// <param name="playerRoundId">The player round to soft-delete</param>
        /// <returns>Returns a <see cref="EmptyResponse"/></returns>
        [Delete("/players/v2/competitions/rounds/{playerRoundId}")]
        Task<EmptyResponse> SoftDeletePlayerRoundAsync(int playerRoundId);

        /// <summary>
        /// Retrieves a shared player round by its Id
        /// Mark the Round as Shared, and then get Shared Round
        /// </summary>
        /// <param name="eTagValue">Etag header value for conditional requests</param>
        /// <param name="sharedScorecardId">The shared player round to get</param>
        /// <returns>Returns the request including the headers.</returns>
        [Headers("Accept: application/json")] // media type override
        [Get("/players/v2/competitions/rounds/sharedscorecard/{sharedScorecardId}")]
        Task<HttpResponseMessage> GetSharedScorecardRawAsync([Header(GraphApiRefitApiDefaults.EtagHeaderName)]string eTagValue
            ,int sharedScorecardId);
    }
}
