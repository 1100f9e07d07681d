/*
 * Declares HTTP endpoints as a Refit interface, from which Refit builds the client, so each call
 * becomes one request. Route placeholders such as {channelid} and {customeremail} are filled from
 * the parameter of the same name. The remaining parameters become query values under their AliasAs
 * names. Two methods search facility summaries, by facility ids or by latitude, longitude and
 * proximity, and share the same filter parameters. The third reads a key for one customer by email
 * address.
 */
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using Refit;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CyleRa.Business.Services.CyleraAPI
{
    /// <summary>
    /// Headers on the interface are added to every request declared here, together with any
    /// method-level attribute such as CustomerTokenHeader.
    /// </summary>
    [Headers("Accept: application/json", "AdvancedErrorCodes: true")]
    public interface IMobileCyleRaApi
    {
        /// <summary>
        /// The route already carries q=facilityids, and Refit appends the other query values after
        /// it. Arguments bind by position, and every filter except latitude and longitude is a
        /// string the caller must format itself. As non-nullable floats, latitude and longitude are
        /// always present.
        /// </summary>
        [Get("/rest/channel/{channelid}/facility-summaries?q=facilityids")]
        Task<FacilitySummaryCollection> GetFacilitySummariesByFacilities(string channelid, [AliasAs("ids")] string ids,
                                                                [AliasAs("price-min")] string pricemin, [AliasAs("price-max")] string pricemax, [AliasAs("players")]string playercount,
                                                                [AliasAs("facilitytags")] string facilitytags, [AliasAs("ratetags")] string ratetags, [AliasAs("date-min")] string datemin, [AliasAs("date-max")] string datemax,
                                                                [AliasAs("time-min")] string timemin, [AliasAs("time-max")] string timemax, [AliasAs("holes")] string holecount, [AliasAs("take")] string take, [AliasAs("skip")] string skip,
                                                                [AliasAs("sort-by")] string sortby, [AliasAs("sort-direction")] string sortdirection, [AliasAs("ratetype")] string ratetype, [AliasAs("expand")] ExpandRequest options, [AliasAs("fields")] string fields,
                                                                [AliasAs("trade-only")] string tradeonly, [AliasAs("latitude")] float latitude, [AliasAs("longitude")] float longitude);

        /// <summary>
        /// Same filters as the id search, but latitude, longitude and an int proximity come first
        /// and there is no ids parameter. A caller switching between the two methods must reorder
        /// its arguments.
        /// </summary>
        [Get("/rest/channel/{channelid}/facility-summaries?q=geolocation")]
        Task<FacilitySummaryCollection> GetFacilitySummariesByGeolocation(string channelid, [AliasAs("latitude")] float latitude, [AliasAs("longitude")] float longitude, [AliasAs("proximity")] int proximity,
                                                        [AliasAs("price-min")] string pricemin, [AliasAs("price-max")] string pricemax, [AliasAs("players")] string playercount,
                                                        [AliasAs("facilitytags")] string facilitytags, [AliasAs("ratetags")] string ratetags, [AliasAs("date-min")] string datemin, [AliasAs("date-max")] string datemax,
                                                        [AliasAs("time-min")] string timemin, [AliasAs("time-max")] string timemax, [AliasAs("holes")] string holecount, [AliasAs("take")] string take, [AliasAs("skip")] string skip,
                                                        [AliasAs("sort-by")] string sortby, [AliasAs("sort-direction")] string sortdirection, [AliasAs("ratetype")] string ratetype, [AliasAs("expand")] ExpandRequest options, [AliasAs("fields")] string fields,
                                                        [AliasAs("trade-only")] string tradeonly);


        /// <summary>
        /// The path segment comes from customeremail, and the reply is read as a JSON object of
        /// string pairs.
        /// </summary>
        [CustomerTokenHeader]
        [Get("/internal/customers/{customeremail}/subscriberkey")]
        Task<Dictionary<string, string>> GetCustomerSubscriberKey(string customeremail);
    }
}
