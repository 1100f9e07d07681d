using System;
using System.Threading.Tasks;
using CyleRa.Business.AffiliateTracking.Interfaces;
using CyleRa.Business.AffiliateTracking.Models;
using CyleRa.Business.Services.AppConfig;
using Akavache;
using CyleRa.Business.Util;
using System.Collections.Generic;
using System.Reactive.Threading.Tasks;

namespace CyleRa.Business.AffiliateTracking
{
    /// <summary>
    /// The service for cached Affiliate Tracking tokens to post when a user completes a purchase.
    /// </summary>
    public class AffiliateTrackingService : IAffiliateTrackingService
    {
        public const string AffiliateTrackingTokenCacheKey = "AffiliateTrackingTokenCacheKey";
        public const string AffiliateTrackingFacilityIdCacheKey = "AffiliateTrackingFacilityIdCacheKey";

        /// <summary>
        /// Only used as the default of GetExpirationDateTimeOffset. The public method has its own
        /// literal default of 30.
        /// </summary>
        protected const int DaysUntilTokenExpiration = 30;

        #region Interface Props

        public bool IsEnabled => AppConfigService.Configs?.DeepLinkConfig?.IsAffiliateTrackingEnabled ?? default;
        protected static IAffiliateTrackingApiService AffiliateTrackingApiService => Locator.Get<IAffiliateTrackingApiService>();
        protected static ISecureBlobCache Cache => Locator.Get<ISecureBlobCache>();

        #endregion

        #region IAffiliateTrackingService Implementation

        /// <summary>
        /// Caches the Affiliate Tracking token.
        /// It will be kept for 30 days.
        /// This method saves to a secure blob cache which is encrypted.
        /// </summary>
        /// <param name="token">The token</param>
        /// <param name="facilityId">The facility or virtual course ID being affiliated.</param>
        /// <param name="daysUntilExpiration">The amount of days until the track token cache entry will expire, disappear, be deleted, etc..</param>
        public virtual async Task CacheTrackingTokenAsync(string token, long facilityId, int daysUntilExpiration = 30)
        {
            // Nothing is cached when tracking is disabled, the token is blank, or the facility id
            // is not positive.
            if (string.IsNullOrWhiteSpace(token) || facilityId <= 0 || !IsEnabled)
            {
                return;
            }

            var expiration = GetExpirationDateTimeOffset(daysUntilExpiration);
            var cacheKeyDictionary = CreateCacheKeyValues(token, facilityId);

            // Token and facility are written together with one expiry, so they expire as a pair.
            await Cache.InsertObjects(cacheKeyDictionary, expiration).ToTask();
        }

        protected virtual Dictionary<string, object> CreateCacheKeyValues(string token, long? facilityId)
        {
            return new Dictionary<string, object>
            {
                [AffiliateTrackingTokenCacheKey] = token,
                [AffiliateTrackingFacilityIdCacheKey] = facilityId
            };
        }

        /// <summary>
        /// Tracks purchase success by posting the cached Affiliate Tracking token.
        /// </summary>
        /// <param name="facilityId">The facility or virtual course ID for a made teetime purchase.</param>
        public virtual async Task TrackPurchaseSuccessAsync(long facilityId)
        {
            var trackingToken = await GetCachedTrackingTokenAsync();
            var cachedFacilityId = await GetCachedFacilityIdAsync();

            // Both cache reads happen before the enabled check. A missing facility reads as 0 and
            // stops the post.
            if (string.IsNullOrWhiteSpace(trackingToken) || cachedFacilityId <= 0 || !IsEnabled)
            {
                return;
            }

            // The token is posted whether the purchase is at the cached facility or a different
            // one; only the changed flag differs.
            var merchantChangedType = GetMerchantChangedType(cachedFacilityId, facilityId);
            await AffiliateTrackingApiService.PostTrackingTokenAsync(trackingToken, merchantChangedType);
        }

        /// <summary>
        /// Gets the Affiliate Tracking cached token value.
        /// </summary>
        /// <returns>The Affiliate Tracking token value if there was one, otherwise null.</returns>
        public virtual async Task<string> GetCachedTrackingTokenAsync()
        {
            return await Cache.GetObjectOrDefaultAsync<string>(AffiliateTrackingTokenCacheKey);
        }

        /// <summary>
        /// Gets the Affiliate Tracking cached facility ID value.
        /// </summary>
        /// <returns>The facility ID value that was stored with the Affiliate Tracking token.</returns>
        public virtual async Task<long> GetCachedFacilityIdAsync()
        {
            return await Cache.GetObjectOrDefaultAsync<long>(AffiliateTrackingFacilityIdCacheKey);
        }

        /// <summary>
        /// Determines the merchant changed type.
        /// </summary>
        /// <param name="facilityId">The new facility ID</param>
        /// <returns>An instance of MerchantChangedType</returns>
        public virtual async Task<MerchantChangedType> GetMerchantChangedTypeAsync(long facilityId)
        {
            var cachedFacilityId = await GetCachedFacilityIdAsync();
            return GetMerchantChangedType(cachedFacilityId, facilityId);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// This function compares two IDs and determines the merchant change type based off that.
        /// </summary>
        /// <param name="oldFacilityId">The old facility ID</param>
        /// <param name="newFacilityId">The new facility ID</param>
        /// <returns>The appropriate member of MerchantChangedType.</returns>
        protected virtual MerchantChangedType GetMerchantChangedType(long oldFacilityId, long newFacilityId)
        {
            // For example, a token cached for facility 12 and a purchase at facility 15 gives
            // Changed; a purchase at 12 gives Unchanged.
            return newFacilityId == oldFacilityId ? MerchantChangedType.Unchanged : MerchantChangedType.Changed;
        }

        protected virtual DateTimeOffset? GetExpirationDateTimeOffset(int daysUntilExpiration = DaysUntilTokenExpiration)
        {
            // Local time plus days. For example, 30 days from the 1st gives the 31st at the same
            // clock time.
            return DateTimeOffset.Now.AddDays(daysUntilExpiration);
        }

        #endregion
    }
}
