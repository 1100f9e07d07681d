using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame;

namespace CyleRa.Compete.Services.ScoringEngine.Services
{
    /// <summary>
    /// Keeps the round being scored in the blob cache, so it outlives the app. Setting null clears
    /// an entry; a missing entry reads as the default. Each set raises ValueChanged with the
    /// value's type and key.
    /// </summary>
    public class RoundScoringCache : IRoundScoringCache
    {
        private const string PlayerRoundsKey = "PlayerRoundsKey";
        private const string RoundCompetitionKey = "RoundCompetitionKey";
        private const string RoundGolfCourseKey = "RoundGolfCourseKey";
        private const string RoundHoleFeaturesKey = "RoundHoleFeaturesKey";
        private const string RoundSideGamesKey = "RoundSideGamesKey";

        protected IBlobCache Cache { get; }

        public event EventHandler<ValueChangeEventArgs> ValueChanged;

        public RoundScoringCache(IBlobCache cache)
        {
            Cache = cache ?? throw new ArgumentNullException(nameof(cache));
        }

        /// <summary>
        /// The key an entry is stored under; subclasses scope it (to the signed-in golfer).
        /// </summary>
        protected virtual Task<string> GetCacheKey(string key)
        {
            return Task.FromResult(key);
        }

        protected async Task<T> GetOrDefault<T>(string key)
        {
            var cacheKey = await GetCacheKey(key);
            try
            {
                return await Cache.GetObject<T>(cacheKey);
            }
            catch (KeyNotFoundException)
            {
                return default(T);
            }
        }

        protected async Task InsertOrClear<T>(string key, T value)
        {
            var cacheKey = await GetCacheKey(key);
            if (value == null)
            {
                await Cache.InvalidateObject<T>(cacheKey);
            }
            else
            {
                await Cache.InsertObject(cacheKey, value);
            }

            ValueChanged?.Invoke(this, new ValueChangeEventArgs { Type = typeof(T), Key = key });
        }

        public Task<PlayerRounds> GetPlayerRounds() => GetOrDefault<PlayerRounds>(PlayerRoundsKey);
        public Task SetPlayerRounds(PlayerRounds playerRounds) => InsertOrClear(PlayerRoundsKey, playerRounds);

        public Task<CompetitionDetail> GetRoundCompetition() => GetOrDefault<CompetitionDetail>(RoundCompetitionKey);
        public Task SetRoundCompetition(CompetitionDetail competition) => InsertOrClear(RoundCompetitionKey, competition);

        public Task<GolfCourse> GetRoundGolfCourse() => GetOrDefault<GolfCourse>(RoundGolfCourseKey);
        public Task SetRoundGolfCourse(GolfCourse golfCourse) => InsertOrClear(RoundGolfCourseKey, golfCourse);

        public Task<HoleFeatures> GetRoundHoleFeatures() => GetOrDefault<HoleFeatures>(RoundHoleFeaturesKey);
        public Task SetRoundHoleFeatures(HoleFeatures holeFeatures) => InsertOrClear(RoundHoleFeaturesKey, holeFeatures);

        public Task<IList<CasualPlaySideGameDetail>> GetRoundSideGames() => GetOrDefault<IList<CasualPlaySideGameDetail>>(RoundSideGamesKey);
        public Task SetRoundSideGames(IList<CasualPlaySideGameDetail> sideGames) => InsertOrClear(RoundSideGamesKey, sideGames);
    }
}
