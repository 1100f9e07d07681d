using System.Collections.Generic;
using System.Threading.Tasks;
using Cylera.Mobile.TeetimesResult.Models.Api;
using Cylera.Mobile.TeetimesResult.Models.FacilitySummaryResult;
using CyleRa.Mobile.Models.DataContracts;
using Refit;

namespace Cylera.Mobile.TeetimesResult.TeetimesApiProvider.Refit
{
    /// <summary>
    /// The tee-time search API: facility summaries, a facility's tee times and the offers on them.
    /// Filters are strings the callers format; a null filter is left out of the query.
    /// </summary>
    [Headers("Accept: application/json",
             "AdvancedErrorCodes: true")]
    public interface ICyleRaTeetimeApiRefit
    {
        [Get("/rest/channel/{channelid}/facility-summaries?q=facilityids")]
        Task<FacilitySummaryCollection> GetFacilitySummariesByFacilities(string channelid,
            [AliasAs("ids")] string ids,
            [AliasAs("price-min")] string pricemin,
            [AliasAs("price-max")] string pricemax,
            [AliasAs("players")] string playercount,
            [AliasAs("facilitytags")] string facilitytags,
            [AliasAs("ratetags")] string ratetags,
            [AliasAs("date-min")] string datemin,
            [AliasAs("date-max")] string datemax,
            [AliasAs("time-min")] string timemin,
            [AliasAs("time-max")] string timemax,
            [AliasAs("holes")] string holecount,
            [AliasAs("take")] string take,
            [AliasAs("skip")] string skip,
            [AliasAs("sort-by")] string sortby,
            [AliasAs("sort-direction")] string sortdirection,
            [AliasAs("ratetype")] string ratetype,
            [AliasAs("expand")] ExpandRequest options,
            [AliasAs("fields")] string fields,
            [AliasAs("trade-only")] string tradeonly,
            [AliasAs("latitude")] float? latitude,
            [AliasAs("longitude")] float? longitude);

        [Get("/rest/channel/{channelid}/facility-summaries?q=geolocation")]
        Task<FacilitySummaryCollection> GetFacilitySummariesByGeolocation(string channelid,
            [AliasAs("latitude")] float? latitude,
            [AliasAs("longitude")] float? longitude,
            [AliasAs("proximity")] int proximity,
            [AliasAs("price-min")] string pricemin,
            [AliasAs("price-max")] string pricemax,
            [AliasAs("players")] string playercount,
            [AliasAs("facilitytags")] string facilitytags,
            [AliasAs("ratetags")] string ratetags,
            [AliasAs("date-min")] string datemin,
            [AliasAs("date-max")] string datemax,
            [AliasAs("time-min")] string timemin,
            [AliasAs("time-max")] string timemax,
            [AliasAs("holes")] string holecount,
            [AliasAs("take")] string take,
            [AliasAs("skip")] string skip,
            [AliasAs("sort-by")] string sortby,
            [AliasAs("sort-direction")] string sortdirection,
            [AliasAs("ratetype")] string ratetype,
            [AliasAs("expand")] ExpandRequest options,
            [AliasAs("fields")] string fields,
            [AliasAs("trade-only")] string tradeonly,
            [AliasAs("promoted-campaigns-only")] bool promotedCampaignsOnly);

        [Get("/rest/channel/{channelid}/facilities/{facilityid}/tee-times")]
        Task<TeeTimeCollection> GetTeeTimesByFacility(string channelid, string facilityid,
            [AliasAs("date-min")] string datemin,
            [AliasAs("date-max")] string datemax,
            [AliasAs("price-min")] string pricemin,
            [AliasAs("price-max")] string pricemax,
            [AliasAs("players")] string players,
            [AliasAs("player-rule")] string playerrule,
            [AliasAs("time-min")] string timemin,
            [AliasAs("time-max")] string timemax,
            [AliasAs("holes")] string holes,
            [AliasAs("expand")] ExpandRequest expand,
            [AliasAs("take")] string take,
            [AliasAs("skip")] string skip,
            [AliasAs("order-by")] string orderby,
            [AliasAs("fields")] string fields,
            [AliasAs("group-by")] string groupby,
            [AliasAs("metric-calcs")] string metriccalcs,
            [AliasAs("hot-deals-only")] bool hotdealsonly);

        [Get("/rest/channel/{channelid}/facilities/{facilityid}/tee-times/sold")]
        Task<List<TeetimeSold>> GetSoldTeeTimesByFacility(string channelid, string facilityid,
            [AliasAs("date-min")] string datemin,
            [AliasAs("date-max")] string datemax,
            [AliasAs("time-min")] string timemin,
            [AliasAs("time-max")] string timemax,
            [AliasAs("holes")] string holes,
            [AliasAs("ratetypes")] string ratetypes,
            [AliasAs("fields")] string fields);

        [Get("/rest/channel/{channelid}/facilities/{facilityid}/trade-time-offers")]
        Task<List<TradeTimeOffer>> GetTradeTimeOffersByFacility(string channelid, long facilityid,
            [AliasAs("date")] string date);

        [Post("/rest/channel/{channelid}/facilities/{facilityid}/roll-tee-times")]
        Task<RollTeeTime> CreateRollTeeTime(string channelid, long facilityid, [Body] CreateRollTeeTimeRequest request);

        [Get("/rest/channel/{channelid}/facilities?q=geo-location")]
        Task<List<FacilitySearch>> GetFacilitySearchResults(string channelid,
            [AliasAs("latitude")] double latitude,
            [AliasAs("longitude")] double longitude,
            [AliasAs("proximity")] int proximity,
            [AliasAs("facilitytags")] string facilitytags,
            [AliasAs("expand")] ExpandRequest expand);
    }
}
