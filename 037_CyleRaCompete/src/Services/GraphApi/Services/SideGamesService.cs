/*
 * Wraps the side-game Refit API for callers of ISideGamesService. Each method runs its API call
 * inside a lambda passed to the inherited GetHttpRequestResult helper and returns that helper's
 * result as its value. Reading a single side game goes through an HTTP resource cache keyed by
 * side game id, which supplies an ETag to the raw request. The cache is created in the constructor
 * and lives as long as this service instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Library.HttpResponse;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.GraphApi.Refit;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.LeaderBoard;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame;
using Golf.Abstractions;
using Golf.Abstractions.Paging;

namespace CyleRa.Compete.Services.GraphApi.Services
{
    public class SideGamesService : BaseGraphService, ISideGamesService
    {
        protected ISideGamesApi SideGamesApi { get; }
        
        /// <summary>
        /// Holds the raw ResponseWrapper for each side game id and is shared by every
        /// GetSideGameAsync call on this instance.
        /// </summary>
        protected HttpResourceCache<long, ResponseWrapper<CasualPlaySideGameDetail>>
            SideGameCache { get; }

        public SideGamesService(ISideGamesApi sideGamesApi)
        {
            // A null API fails at construction with ArgumentNullException rather than on first
            // use.
            SideGamesApi = sideGamesApi ?? throw new ArgumentNullException(nameof(sideGamesApi));
            SideGameCache = new HttpResourceCache<long, ResponseWrapper<CasualPlaySideGameDetail>>();
        }

        public async Task<PagingResult<SideGameTemplateSummary>> GetSideGameTemplatesAsync(int page,
            int recordsPerPage,
            int golfCourseId,
            GameFormat[] gameFormats = null)
        {
            var result = await GetHttpRequestResult(async () =>
            {
                // Enum values are cast to their int codes before sending, so two formats become a
                // two-element int array; null gameFormats stays null.
                var gameFormatArray = gameFormats?.Select(x => (int)x)
                    .ToArray();

                var templates = await SideGamesApi.GetSideGamesTemplateAsync(page, recordsPerPage, golfCourseId,
                    gameFormatArray);

                return templates;
            });

            return result;
        }

        public async Task<CasualPlaySideGameDetail> CreateSideGameAsync(CreateSideGameFromTemplateRequest request)
        {
            var result = await GetHttpRequestResult(async () => await SideGamesApi.CreateSideGameAsync(request));

            return result;
        }

        /// <summary>
        /// The helper's result is discarded, and only completion or a thrown exception reaches the
        /// caller.
        /// </summary>
        public async Task DeleteSideGameAsync(long sideGameId)
        {
            await GetHttpRequestResult(async () => await SideGamesApi.DeleteSideGameAsync(sideGameId));
        }

        public async Task<CasualPlaySideGameDetail> GetSideGameAsync(long sideGameId)
        {
            var result = await GetHttpRequestResult(async () =>
            {
                // The cache picks the ETag and calls GetSideGameRawAsync with it and the id, and
                // the raw response is kept for the next step.
                var apiResponse = await SideGameCache.GetApiResponse(sideGameId,
                    eTag => SideGamesApi.GetSideGameRawAsync(eTag, sideGameId));
                // TryGetResource resolves the body from that raw response together with anything
                // cached under the same id, and responseBody is returned as it comes out.
                SideGameCache.TryGetResource(sideGameId, apiResponse, out var responseBody);
                return responseBody;
            });
            
            return result;
        }

        public async Task<IList<CasualPlaySideGameSummary>> LookupSideGamesAsync(
            LookupSideGamesByIdRequest request)
        {
            var result = await GetHttpRequestResult(async () => await SideGamesApi.LookupSideGamesAsync(request));
            return result;
        }

        /// <summary>
        /// stageOrder is passed through unchanged with the side game id, and the entries come back
        /// as a plain list rather than a paged result.
        /// </summary>
        public async Task<IList<IndividualLeaderBoardEntryBase>> GetSideGameLeaderboardsAsync(long sideGameId, long stageOrder)
        {
            var result = await GetHttpRequestResult(async () => await SideGamesApi.GetSideGameLeaderboardsAsync(sideGameId, stageOrder));

            return result;
        }
    }
}
