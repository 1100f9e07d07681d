/*
 * Side games built from templates: list templates for a golf course, optionally filtered by game
 * format, create a game from a template, then read, look up by ids, delete, and read leaderboards
 * per stage.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Golf.Abstractions.Paging;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.LeaderBoard;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame;

namespace CyleRa.Compete.Services.GraphApi.Interfaces
{
    public interface ISideGamesService
    {
        /// <summary>
        /// Paged; gameFormats is null by default.
        /// </summary>
        Task<PagingResult<SideGameTemplateSummary>> GetSideGameTemplatesAsync(int page, int recordsPerPage, int golfCourseId,
            GameFormat[] gameFormats = null);

        Task<CasualPlaySideGameDetail> CreateSideGameAsync(CreateSideGameFromTemplateRequest request);
        /// <summary>
        /// Side-game ids are long, while the course id above is int.
        /// </summary>
        Task DeleteSideGameAsync(long sideGameId);

        Task<CasualPlaySideGameDetail> GetSideGameAsync(long sideGameId);
        Task<IList<CasualPlaySideGameSummary>> LookupSideGamesAsync(LookupSideGamesByIdRequest request);
        /// <summary>
        /// stageOrder selects which stage's leaderboards are returned.
        /// </summary>
        Task<IList<IndividualLeaderBoardEntryBase>> GetSideGameLeaderboardsAsync(long sideGameId, long stageOrder);
    }
}
