/*
 * Contract for caching an affiliate tracking token per facility, reporting purchases, and telling
 * whether the merchant changed.
 */
using System.Threading.Tasks;

using CyleRa.Business.AffiliateTracking.Models;

namespace CyleRa.Business.AffiliateTracking.Interfaces
{
    public interface IAffiliateTrackingService
    {
        bool IsEnabled { get; }

        /// <summary>
        /// Cached tokens expire after 30 days unless the caller says otherwise.
        /// </summary>
        Task CacheTrackingTokenAsync(string token, long facilityId, int daysUntilExpiration = 30);

        Task TrackPurchaseSuccessAsync(long facilityId);

        Task<string> GetCachedTrackingTokenAsync();

        Task<MerchantChangedType> GetMerchantChangedTypeAsync(long facilityId);
    }
}
