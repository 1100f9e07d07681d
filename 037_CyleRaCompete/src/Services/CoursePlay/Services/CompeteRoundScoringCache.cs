/*
 * Stores the current hole number and the round settings through the base RoundScoringCache, which
 * is built on an Akavache secure blob cache. Every key is scoped to the signed-in user, so values
 * from different accounts on one device do not overwrite each other. The getters and setters are
 * thin wrappers over the base GetOrDefault and InsertOrClear, with fixed key names.
 */
using System;
using System.Threading.Tasks;
using Akavache;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Services.ScoringEngine.Services;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using Cylera.Mobile.Services.Authentication.Models;

namespace CyleRa.Compete.Services.CoursePlay.Services
{
    public class CompeteRoundScoringCache : RoundScoringCache, ICompeteRoundScoringCache
    {
        private const string CurrentHoleNumberKey = "CurrentHoleNumberKey";
        private const string RoundScoringSettingsKey = "RoundScoringSettingsKey";

        public IAuthenticationService AuthService { get; }

        public CompeteRoundScoringCache(ISecureBlobCache secureCache, IAuthenticationService authService) : base(secureCache)
        {
            AuthService = authService ?? throw new ArgumentNullException(nameof(authService));
        }

        /// <summary>
        /// Prefixes the key with the user profile's Guid, or with "Guest" when there is no profile.
        /// For example, the hole key becomes "{guid}_CurrentHoleNumberKey". The profile is
        /// requested again on every cache access.
        /// </summary>
        protected override async Task<string> GetCacheKey(string key)
        {
            var userProfile = await AuthService.GetUserProfileAsync(false);
            var userKeyName = userProfile?.Guid ?? "Guest";
            return $"{userKeyName}_{key}";
        }

        public async Task<int?> GetCurrentHoleNumber()
        {
            var result = await GetOrDefault<int?>(CurrentHoleNumberKey);
            return result;
        }

        /// <summary>
        /// CompeteRoundScoringService passes null here when it clears the round cache.
        /// </summary>
        public async Task SetCurrentHoleNumber(int? holeNumber)
        {
            await InsertOrClear(CurrentHoleNumberKey, value: holeNumber);
        }

        public async Task<RoundSettings> GetRoundSettings()
        {
            var result = await GetOrDefault<RoundSettings>(RoundScoringSettingsKey);
            return result;
        }

        public async Task SetRoundSettings(RoundSettings settings)
        {
            await InsertOrClear(RoundScoringSettingsKey, value: settings);
        }
    }
}
