/*
 * Declares the asynchronous calls for facility summaries, tee times, sold tee times, trade-time
 * offers, alternate tee times and facility search. Every Task-returning member except facility
 * search wraps its data in an HttpQueryResponse.
 */
using Cylera.Mobile.Services.Common.Models;
using CyleRa.Mobile.Models.DataContracts;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cylera.Mobile.TeetimesResult.Models.Api;
using Cylera.Mobile.TeetimesResult.Models.FacilitySummaryResult;

namespace Cylera.Mobile.TeetimesResult.Providers
{
    public interface ITeetimesApiProvider
    {
        /// <summary>
        /// Callers that omit the optional arguments get force as false and an expiration of 30
        /// seconds.
        /// </summary>
        Task<HttpQueryResponse<FacilitySummaryCachedResult>> GetOrFetchFacilitySummaryResults(BaseSearchFacilitySummaryPredicate predicate, bool force = false, int expirationTimeSec = 30);

        /// <summary>
        /// A synchronous check keyed by a string cache-info id.
        /// </summary>
        bool IsTimeToRefresh(string idCacheInfo);

        Task<HttpQueryResponse<List<TeetimeSold>>> GetSoldTeeTimesByFacility(TeetimeSoldPredicate predicate);

        Task<HttpQueryResponse<FacilitySummaryCollection>> GetFacilitySummariesByFacilities(SearchFacilitySummaryPredicate predicate);

        Task<HttpQueryResponse<FacilitySummaryCollection>> GetFacilitySummariesByGeolocation(SearchFacilitySummaryByGeoPredicate predicate);

        Task<HttpQueryResponse<TeeTimeCollection>> GetTeeTimesByFacility(TeeTimesPredicate predicate);

        Task<HttpQueryResponse<IEnumerable<TradeTimeOffer>>> GetTradeTimeOffersByFacilityAsync(TradeTimeOfferPredicate predicate);

        Task<HttpQueryResponse<RollTeeTime>> CreateAlternateTeetimeAsync(AlternateTeetimePredicate predicate);

        /// <summary>
        /// Unlike the other calls, this returns the list directly, with no response wrapper.
        /// </summary>
        Task<IList<FacilitySearch>> GetFacilitySearchResults(FacilitySearchPredicate predicate);
    }
}
