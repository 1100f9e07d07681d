/*
 * Player round lifecycle against the service: create a round or add a guest to one, list and read
 * rounds, edit the round, set and reset hole scores, finalize, and soft delete. It also covers
 * shared scorecards, which are fetched and refreshed, and whose player rounds are deleted,
 * accepted or rejected.
 */
using System.Threading.Tasks;
using Golf.Abstractions.Paging;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SharedScorecard;

namespace CyleRa.Compete.Services.GraphApi.Interfaces
{
    public interface IPlayerRoundsService
    {
        Task<PlayerRound> CreatePlayerRoundAsync(CreatePlayerRoundRequest request);

        /// <summary>
        /// A guest round hangs off an existing player round, given by id.
        /// </summary>
        Task<PlayerRound> CreateGuestPlayerRoundAsync(int playerRoundId, AddGuestRoundRequest request);

        /// <summary>
        /// Pages rounds; finalizedRoundsOnly is optional and null by default.
        /// </summary>
        Task<PagingResult<PlayerRoundSummary>> GetPlayerRoundsAsync(int page, int recordsPerPage, bool? finalizedRoundsOnly = null);

        /// <summary>
        /// This call and the next four take an optional competitionId, null by default.
        /// </summary>
        Task<PlayerRound> GetPlayerRoundDetailAsync(int playerRoundId, int? competitionId = null);

        Task<PlayerRound> UpdatePlayerRoundAsync(int playerRoundId, EditPlayerRoundRequest request, int? competitionId = null);

        Task<PlayerRound> UpdatePlayerRoundHoleScoresAsync(int playerRoundId, SetHoleScoreRequest request, int? competitionId = null);
        Task<PlayerRound> ResetPlayerRoundHoleScoresAsync(int playerRoundId, ResetHoleScoresRequest request, int? competitionId = null);

        Task<PlayerRound> FinalizePlayerRoundAsync(int playerRoundId, int? competitionId = null);

        Task<SharedScorecard> GetSharedScorecardAsync(int sharedScorecardId);

        Task<SharedScorecard> RefreshSharedScorecardAsync(int sharedScorecardId);

        Task DeleteSharedScorecardPlayerRoundAsync(int sharedScorecardId,int playerRoundId);

        Task AcceptSharedScorecardPlayerRoundAsync(int playerRoundId);

        Task RejectSharedScorecardPlayerRoundAsync(int playerRoundId);

        Task SoftDeletePlayerRoundAsync(int playerRoundId);
    }
}
