/*
 * Persists the course-play module's state in two Akavache blob caches. The scoring user goes to
 * the secure cache. Friends, the saved round, the last hole viewed, the unit measurement, the
 * driving distance and the enabled flag go to the ordinary cache. Most setters invalidate a key
 * before inserting. Readers either fall back to a configured default or let the lookup failure
 * reach the caller. Only the saved round is scoped per user, through GetCacheKey, and the
 * AverageDrivingDistance property mirrors the last distance saved or successfully read.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using CyleRa.CoursePlay.Scoring.Score;
using CyleRa.CoursePlay.Service;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Authentication.Models;
using CyleRa.Mobile.ImageService;
using System.Collections.Generic;

namespace CyleRa.CoursePlay.AkavacheCache
{
    public class CoursePlayCache : ICoursePlayCache
    {
        /// <summary>
        /// Holds only the scoring user record; every other key is stored in cache.
        /// </summary>
        private readonly IBlobCache secureCache;
        private readonly IBlobCache cache;
        private readonly IAuthenticationService authService;
        private readonly IGolferImageService imageService;

        #region Basic Key for each kind of cache
        protected string ScoringUserKey => "ScoringUserGuidCacheKey";
        protected string ScoringFriendsKey => "ScoringIdFriendsdCacheKey";
        protected string SavedRoundKey => "SavedRoundCacheKey";
        protected string LastHoleViewedKey => "LastHoleViewedKey";
        protected string UnitMeasurementKey => "UnitMeasurementKey";
        protected string AverageDrivingDistanceKey => "AverageDrivingDistanceKey";
        protected string AppEnabledKey => "AppEnabledKey";
        #endregion

        #region AverageDrivingDistance
        /// <summary>
        /// Starts at the configured default, so reads of the property before any save or load see
        /// that value.
        /// </summary>
        public int AverageDrivingDistance { get; protected set; } = CoursePlayModuleConfig.AverageDrivingDistance;
        #endregion

        #region Constructor
        public CoursePlayCache(IBlobCache secureCache, IBlobCache cache, IAuthenticationService authService, IGolferImageService imageService)
        {
            this.secureCache = secureCache ?? throw new ArgumentNullException(nameof(secureCache));
            this.cache = cache ?? throw new ArgumentNullException(nameof(cache));
            this.authService = authService ?? throw new ArgumentNullException(nameof(authService));
            this.imageService = imageService ?? throw new ArgumentNullException(nameof(imageService));
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Builds a user-scoped key as key_guid; for example, SavedRoundCacheKey with Guid abc
        /// gives SavedRoundCacheKey_abc. With no profile the suffix is "unknow", so every
        /// signed-out session shares one entry.
        /// </summary>
        public virtual async Task<string> GetCacheKey(string key)
        {
            var user = await authService.GetUserProfileAsync(false);
            string guid = user?.Guid ?? "unknow";
            try
            {
                // Setting GolferId is a side effect of every key lookup; any exception it throws
                // is swallowed so the key is still returned.
                if (user != null)
                    imageService.GolferId = user.Guid;
            }
            catch { }

            return $"{key}_{guid}";
        }
        #endregion

        #region Scoring User GUID Info
        public virtual async Task ClearScoringUserAsync()
        {
            await secureCache.Invalidate(ScoringUserKey);
        }
        public virtual async Task SaveScoringUserAsync(GuidScoringUser userData)
        {
            // Invalidating first drops the prior entry before the new object is written under the
            // same key.
            await ClearScoringUserAsync();

            await secureCache.InsertObject(ScoringUserKey, userData);
        }
        public virtual async Task<GuidScoringUser> GetScoringUserAsync()
        {
            // No fallback here: a missing entry surfaces to the caller as the cache's lookup
            // exception.
            var user = await secureCache.GetObject<GuidScoringUser>(ScoringUserKey);

            return user;
        }

        #endregion

        #region Scoring Friends
        public virtual async Task ClearScoringFriendsAsync()
        {
            await cache.Invalidate(ScoringFriendsKey);
        }
        public virtual async Task SaveScoringFriendsAsync(ScoringUserIdFriends data)
        {
            await ClearScoringFriendsAsync();

            await cache.InsertObject(ScoringFriendsKey, data);
        }
        public virtual async Task<ScoringUserIdFriends> GetScoringFriendsAsync()
        {
            // As with the scoring user, a missing entry is not caught and reaches the caller.
            var data = await cache.GetObject<ScoringUserIdFriends>(ScoringFriendsKey);

            return data;
        }

        #endregion

        #region Saved Round 

        public virtual async Task ClearSavedRoundAsync()
        {
            // Uses the same user-scoped key as save and load, so only the current user's round is
            // removed, or the shared "unknow" entry when no profile is found.
            var key = await GetCacheKey(SavedRoundKey);

            await cache.Invalidate(key);
        }
        /// <summary>
        /// Inserts without invalidating first, relying on the insert to replace any round already
        /// under that key.
        /// </summary>
        public virtual async Task SaveRoundAsync(RoundGame round)
        {
            var key = await GetCacheKey(SavedRoundKey);

            await cache.InsertObject(key, round);
        }
        public virtual async Task<RoundGame> LoadSavedRoundAsync()
        {
            try
            {
                var key = await GetCacheKey(SavedRoundKey);

                return await cache.GetObject<RoundGame>(key);
            }
            catch(KeyNotFoundException)
            {
                return null;
            }
        }
        #endregion

        #region LastHoleViewed
        public virtual async Task SaveLastHoleNumberViewedAsync(int holeNumber)
        {
            await cache.Invalidate(LastHoleViewedKey);

            await cache.InsertObject(LastHoleViewedKey, holeNumber);
        }

        public virtual async Task<int> GetLastHoleNumberViewedAsync()
        {
            // Any read failure, missing key or otherwise, leaves this default of hole 1.
            int holeNumber = 1; //Starting Hole
            try
            {
                holeNumber = await cache.GetObject<int>(LastHoleViewedKey);
            }
            catch { }

            return holeNumber;
        }
        #endregion   
        #region Unit Measurement
        public virtual async Task SaveUnitMeasurementAsync(UnitMeasurement um)
        {
            await cache.Invalidate(UnitMeasurementKey);

            await cache.InsertObject(UnitMeasurementKey, um);
        }
        public virtual async Task<UnitMeasurement> GetUnitMeasurementAsync()
        {
            // Any read failure returns the configured default unit.
            UnitMeasurement um = CoursePlayModuleConfig.DefaultUnitMeasurement;
            try
            {
                um = await cache.GetObject<UnitMeasurement>(UnitMeasurementKey);
            }
            catch { }

            return um;
        }
        #endregion

        #region Average Driving Distance
        public virtual async Task SaveAverageDrivingDistanceAsync(int distance)
        {
            // Assigned before the cache write, so the property holds the new value even if the
            // write then fails.
            AverageDrivingDistance = distance;

            await cache.Invalidate(AverageDrivingDistanceKey);

            await cache.InsertObject(AverageDrivingDistanceKey, distance);
        }
        public virtual async Task<int> GetAverageDrivingDistanceAsync()
        {
            // On failure the configured default is returned while the property keeps what it held;
            // after saving 250 and a failed read, the property stays 250 but the call returns the
            // default.
            int distance = CoursePlayModuleConfig.AverageDrivingDistance;
            try
            {
                distance = await cache.GetObject<int>(AverageDrivingDistanceKey);
                AverageDrivingDistance = distance;
            }
            catch { }

            return distance;
        }
        #endregion

        #region App Enabled
        public virtual async Task SetAppEnabled(bool isEnabled)
        {
            // Writes directly, with no invalidate beforehand as the other setters do.
            await cache.InsertObject(AppEnabledKey, isEnabled);
        }
        public virtual async Task<bool> GetAppEnabled()
        {
            // Never stored yet reads as disabled.
            try
            {
                // Only KeyNotFoundException maps to false; any other read error propagates.
                return await cache.GetObject<bool>(AppEnabledKey);
            }
            catch (KeyNotFoundException)
            {
                return false;
            }
        }
        #endregion
    }
}
