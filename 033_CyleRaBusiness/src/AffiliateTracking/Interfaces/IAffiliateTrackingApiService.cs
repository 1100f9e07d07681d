/*
 * Contract for sending an affiliate tracking token to an API, together with whether the merchant
 * changed.
 */
using System.Threading.Tasks;

using CyleRa.Business.AffiliateTracking.Models;

namespace CyleRa.Business.AffiliateTracking.Interfaces
{
    public interface IAffiliateTrackingApiService
    {
        Task PostTrackingTokenAsync(string trackingToken, MerchantChangedType merchantChangedType);
    }
}
