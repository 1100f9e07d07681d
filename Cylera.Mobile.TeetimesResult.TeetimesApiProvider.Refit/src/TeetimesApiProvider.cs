using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Common.Models;
using Cylera.Mobile.Services.Common.Providers;
using Cylera.Mobile.TeetimesResult.Models.Api;
using Cylera.Mobile.TeetimesResult.Models.FacilitySummaryResult;
using Cylera.Mobile.TeetimesResult.Providers;
using CyleRa.Mobile.Models.DataContracts;
using Newtonsoft.Json;
using Refit;

namespace Cylera.Mobile.TeetimesResult.TeetimesApiProvider.Refit
{
    /// <summary>
    /// The tee-time search API over Refit, in the sales channel of the app. Facility-summary
    /// searches are cached: the same search within its expiry is answered from the cache.
    /// </summary>
    public class TeetimesApiProvider : ITeetimesApiProvider
    {
        protected readonly ICyleRaTeetimeApiRefit api;
        protected readonly IChannelIdProvider channelIdProvider;
        protected readonly ITeeTimesResultCacheProvider cacheProvider;

        private string cachedSearchId;
        private DateTimeOffset cachedSearchExpiration;

        public TeetimesApiProvider(ICyleRaTeetimeApiRefit api, IChannelIdProvider channelIdProvider, ITeeTimesResultCacheProvider cacheProvider)
        {
            this.api = api;
            this.channelIdProvider = channelIdProvider;
            this.cacheProvider = cacheProvider;
        }

        protected string ChannelId => channelIdProvider.ChannelId;

        public async Task<HttpQueryResponse<FacilitySummaryCachedResult>> GetOrFetchFacilitySummaryResults(BaseSearchFacilitySummaryPredicate predicate, bool force = false, int expirationTimeSec = 30)
        {
            try
            {
                // A search is known by its filters, so another search always fetches.
                var searchId = $"{predicate.GetType().Name}:{JsonConvert.SerializeObject(predicate)}:{predicate.Options}";
                force = force || searchId != cachedSearchId;
                var expiration = DateTimeOffset.Now.AddSeconds(expirationTimeSec);

                var items = await cacheProvider.GetOrFetchResults(() => FetchFacilitySummaries(predicate), expiration, force).ConfigureAwait(false);
                if (force)
                {
                    cachedSearchId = searchId;
                    cachedSearchExpiration = expiration;
                }

                var result = new FacilitySummaryCachedResult
                {
                    CacheInfo = new ResultCacheInfo { Id = searchId, ResultCount = items?.Items?.Count ?? 0 },
                    Items = items
                };
                return new HttpQueryResponse<FacilitySummaryCachedResult>(result);
            }
            catch (Exception ex)
            {
                return Failed<FacilitySummaryCachedResult>(ex);
            }
        }

        public bool IsTimeToRefresh(string idCacheInfo)
        {
            return idCacheInfo == null || idCacheInfo != cachedSearchId || DateTimeOffset.Now > cachedSearchExpiration;
        }

        protected virtual Task<FacilitySummaryCollection> FetchFacilitySummaries(BaseSearchFacilitySummaryPredicate predicate)
        {
            return predicate is SearchFacilitySummaryByGeoPredicate byGeo
                       ? SearchByGeolocation(byGeo)
                       : SearchByFacilities((SearchFacilitySummaryPredicate)predicate);
        }

        protected virtual Task<FacilitySummaryCollection> SearchByFacilities(SearchFacilitySummaryPredicate p)
        {
            var ids = p.FacilityIds == null ? null : string.Join(",", p.FacilityIds);
            return api.GetFacilitySummariesByFacilities(ChannelId, ids, p.PriceMin, p.PriceMax, p.PlayerCount, p.FacilityTags, p.RateTags,
                p.DateMin, p.DateMax, p.TimeMin, p.TimeMax, p.HoleCount, p.Take, p.Skip, p.SortBy, p.SortDirection, p.RateType,
                p.Options, p.Fields, p.TradeOnly, p.Latitude, p.Longitude);
        }

        protected virtual Task<FacilitySummaryCollection> SearchByGeolocation(SearchFacilitySummaryByGeoPredicate p)
        {
            return api.GetFacilitySummariesByGeolocation(ChannelId, p.Latitude, p.Longitude, p.Proximity, p.PriceMin, p.PriceMax, p.PlayerCount,
                p.FacilityTags, p.RateTags, p.DateMin, p.DateMax, p.TimeMin, p.TimeMax, p.HoleCount, p.Take, p.Skip, p.SortBy,
                p.SortDirection, p.RateType, p.Options, p.Fields, p.TradeOnly, p.PromotedCampaignsOnly);
        }

        public Task<HttpQueryResponse<FacilitySummaryCollection>> GetFacilitySummariesByFacilities(SearchFacilitySummaryPredicate predicate)
        {
            return Call(() => SearchByFacilities(predicate));
        }

        public Task<HttpQueryResponse<FacilitySummaryCollection>> GetFacilitySummariesByGeolocation(SearchFacilitySummaryByGeoPredicate predicate)
        {
            return Call(() => SearchByGeolocation(predicate));
        }

        public Task<HttpQueryResponse<TeeTimeCollection>> GetTeeTimesByFacility(TeeTimesPredicate p)
        {
            return Call(() => api.GetTeeTimesByFacility(ChannelId, p.FacilityId, p.DateMin, p.DateMax, p.PriceMin, p.PriceMax, p.Players,
                p.PlayerRule, p.TimeMin, p.TimeMax, p.Holes, p.Expand, p.Take, p.Skip, p.OrderBy, p.Fields, p.GroupBy, p.MetricCalcs,
                p.HotDealsOnly));
        }

        public Task<HttpQueryResponse<List<TeetimeSold>>> GetSoldTeeTimesByFacility(TeetimeSoldPredicate p)
        {
            return Call(() => api.GetSoldTeeTimesByFacility(ChannelId, p.FacilityId, p.DateMin, p.DateMax, p.TimeMin, p.TimeMax,
                p.NumberOfHoles, p.RateTypes, p.Fields));
        }

        public async Task<HttpQueryResponse<IEnumerable<TradeTimeOffer>>> GetTradeTimeOffersByFacilityAsync(TradeTimeOfferPredicate predicate)
        {
            var response = await Call(() => api.GetTradeTimeOffersByFacility(ChannelId, predicate.Facilityid, $"{predicate.Date:yyyy-MM-dd}")).ConfigureAwait(false);
            return response.Success
                       ? new HttpQueryResponse<IEnumerable<TradeTimeOffer>>(response.Result ?? new List<TradeTimeOffer>())
                       : new HttpQueryResponse<IEnumerable<TradeTimeOffer>>(response.Error, response.StatusCode);
        }

        public Task<HttpQueryResponse<RollTeeTime>> CreateAlternateTeetimeAsync(AlternateTeetimePredicate predicate)
        {
            var request = new CreateRollTeeTimeRequest
            {
                PlayerCount = predicate.PlayerCount,
                Rate = predicate.Rate,
                PlayTime = $"{predicate.PlayTime:yyyy-MM-ddTHH:mm:ss}",
                PlayerRule = predicate.PlayerRule,
                PlayTimeFormatted = $"{predicate.PlayTime:h:mm tt}"
            };
            return Call(() => api.CreateRollTeeTime(ChannelId, predicate.Facilityid, request));
        }

        public async Task<IList<FacilitySearch>> GetFacilitySearchResults(FacilitySearchPredicate p)
        {
            return await api.GetFacilitySearchResults(ChannelId, p.Latitude, p.Longitude, p.Proximity, p.FacilityTags, p.ExpandRequest).ConfigureAwait(false);
        }

        protected static async Task<HttpQueryResponse<T>> Call<T>(Func<Task<T>> call)
        {
            try
            {
                return new HttpQueryResponse<T>(await call().ConfigureAwait(false));
            }
            catch (Exception ex)
            {
                return Failed<T>(ex);
            }
        }

        /// <summary>
        /// An API error keeps its status; a timed-out request becomes a TimeoutException.
        /// </summary>
        protected static HttpQueryResponse<T> Failed<T>(Exception ex)
        {
            switch (ex)
            {
                case ApiException apiException:
                    return new HttpQueryResponse<T>(apiException, apiException.StatusCode);
                case TaskCanceledException canceled:
                    return new HttpQueryResponse<T>(new TimeoutException(canceled.Message, canceled));
                default:
                    return new HttpQueryResponse<T>(ex);
            }
        }
    }
}
