namespace CyleRa.Compete.Services.GraphApi.Refit
{
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Threading.Tasks;

    using Golf.Abstractions;
    using Golf.Abstractions.Paging;

    using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
    using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.LeaderBoard;
    using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame;

    using Refit;

    /// <summary>
    /// Side game api endpoints
    /// </summary>
    public partial interface ISideGamesApi
    {
        /// <summary>
        /// Gets a filtered list of Side Game Templates
        /// Providing an empty list of game formats will return all game formats for a given course
        /// Please note that templates having gameplay available in custom ( non course checkpoints ) location
        /// are restricted to usage by the freePlayCourseId = 148 ( Free Play Course ID )
        /// </summary>
        /// <param name="page">Page number</param>
        /// <param name="recordsPerPage">Records per page</param>
        /// <param name="golfCourseId">The <see cref="SideGameTemplate"/> of a golf course to filter by</param>
        /// <param name="gameFormats">The <see cref="GameFormat"/> to filter by</param>
        /// <returns></returns>
        [Get("/players/v2/competitions/sidegames/templates?page={page}&recordsPerPage={recordsPerPage}&golfCourseId={golfCourseId}&gameFormats={gameFormats}")]
        Task<ResponseWrapper<PagingResult<SideGameTemplateSummary>>> GetSideGamesTemplateAsync(int page, int recordsPerPage, int golfCourseId, params int[] gameFormats);
        
        /// <summary>
        /// Create a side game that matches the given template
        /// </summary>
        /// <param name="request">The request</param>
        /// <returns>The <see cref="CasualPlaySideGameDetail"/></returns>
        [Post("/players/v2/competitions/sidegames")]
        Task<ResponseWrapper<CasualPlaySideGameDetail>> CreateSideGameAsync([Body] CreateSideGameFromTemplateRequest request);

        /// <summary>
        /// Delete a Side Game
        /// </summary>
        /// <param name="sideGameId">The side game to delete</param>
        /// <returns><see cref="EmptyResponse"/></returns>
        [Delete("/players/v2/competitions/sidegames/{sideGameId}")]
        Task<EmptyResponse> DeleteSideGameAsync(long sideGameId);

        /// <summary>
        /// Get a Side Game By Side Game Id and then side game type.
        /// </summary>
        /// <param name="sideGameId">Side game id to search for</param>
        [Get("/players/v2/competitions/sidegames/{sideGameId}")]
        Task<ResponseWrapper<CasualPlaySideGameDetail>> GetSideGameAsync(long sideGameId);
        
        /// <summary>
        /// Looks up <see cref="CasualPlaySideGameSummary">side games</see> by the specified Ids
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Post("/players/v2/competitions/sidegames/lookup-by-ids")]
        Task<ResponseWrapper<IList<CasualPlaySideGameSummary>>> LookupSideGamesAsync([Body]LookupSideGamesByIdRequest request);

        /// <summary>
        /// Get Side Game LeaderBoard Summary By competition Id and then particular Side Game ID
        /// </summary>
        /// <param name="sideGameId">The side game id to get leaderboards for</param>
        /// <param name="stageOrder">The stage ordering to get leaderboards for</param>
        /// <returns>List of <see cref="IndividualLeaderBoardEntryBase"/> leader board entries</returns>
        [Get("/players/v2/competitions/sidegames/{sideGameId}/checkpoints/{stageOrder}/leaderboards")]
        Task<ResponseWrapper<IList<IndividualLeaderBoardEntryBase>>> GetSideGameLeaderboardsAsync(
            long sideGameId,
            long stageOrder);

        /// <summary>
        /// Get Side Game By Side Game Id and then side game type.
        /// </summary>
        /// <param name="eTagValue">Etag header value for conditional requests</param>
        /// <param name="sideGameId">Side game id to search for</param>
        /// <returns>Returns the request including the headers.</returns>
        [Headers("Accept: application/json")] // media type override
        [Get("/players/v2/competitions/sidegames/{sideGameId}")]
        Task<HttpResponseMessage> GetSideGameRawAsync([Header(GraphApiRefitApiDefaults.EtagHeaderName)]string eTagValue
            ,long sideGameId);
    }
}
