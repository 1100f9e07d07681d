using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Services.Wearables.Interfaces;
using CyleRa.Compete.WatchApp.Core.Models;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.LeaderBoard;

namespace CyleRa.Compete.WatchApp.Core.Interfaces
{
    /// <summary>
    /// The phone side of the watch link: answers the watch's requests.
    /// </summary>
    public interface IWatchAppService
    {
        IXPCSessionService Session { get; }

        void Initialize();
    }

    /// <summary>
    /// The watch's view of the signed-in golfer, asked of the phone and kept in the watch cache.
    /// </summary>
    public interface IWatchAuthService
    {
        event EventHandler AccountUpdated;

        Task<WatchUserProfile> GetUserProfile();

        Task<bool> IsAuthenticated();
    }

    /// <summary>
    /// The watch's own store of objects by key, with expiry.
    /// </summary>
    public interface IWatchCacheService
    {
        Task<T> GetObject<T>(string key);

        Task InsertObject<T>(string key, T value, TimeSpan? expiration = null);

        Task InvalidateObject<T>(string key);
    }

    /// <summary>
    /// The round as the watch plays it, each step asked of the phone.
    /// </summary>
    public interface IWatchRoundService
    {
        event EventHandler<WatchRoundGame> RoundGameUpdated;

        event EventHandler<Exception> RoundGameError;

        event EventHandler<int> CurrentHoleChanged;

        Task<WatchRoundGame> StartRoundGame(WatchRoundSetup roundSetup);

        Task<WatchRoundGame> GetRoundGame();

        Task EndRoundGame(bool saveRound);

        Task UpdateRoundScore(ScoreUpdateRequest scoreUpdateRequest);

        Task SetCurrentHole(int currentHole);
    }

    public interface IWatchRoundGameManager : IRoundGameManager
    {
        WatchRoundGame WatchRoundGame { get; }

        Task<RoundScorecard> GetRoundScorecard();
    }

    public interface IWatchCompetitionService
    {
        Task<CompetitionDetail> GetCompetition(int competitionId);

        Task<IList<IndividualLeaderBoardEntryBase>> GetLeaderboard(int competitionId);
    }
}
