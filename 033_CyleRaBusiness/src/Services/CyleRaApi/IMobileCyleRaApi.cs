/*
 * Declares the Refit contract for the main CyleRa REST API: two facility-summary searches, one by
 * a list of facilities and one by location, plus internal customer and product-order calls. Both
 * searches use the same path and are told apart by the fixed q value in the template. Every search
 * filter is sent as a hyphenated query parameter through AliasAs. Each internal call carries the
 * CustomerTokenHeader attribute, and the invoice and purchase calls also take an optional guest
 * email marked GuestEmailHeader.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Business.CyleraAPI.Models.Products;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using Refit;

namespace CyleRa.Business.Services.CyleRaApi
{
    /// <summary>
    /// Interface-level Headers apply to every call below, so each request asks for JSON and sends
    /// AdvancedErrorCodes: true.
    /// </summary>
    [Headers("Accept: application/json",
             "AdvancedErrorCodes: true")]

    public interface IMobileCyleRaApi
    {
        /// <summary>
        /// The template already holds q=facilityids, so Refit appends the remaining query
        /// parameters after it. The facility ids travel as one string under the ids key, and
        /// latitude and longitude are sent as well.
        /// </summary>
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
            [AliasAs("latitude")] float latitude,
            [AliasAs("longitude")] float longitude);

        /// <summary>
        /// Takes the same filters as the facility search, but uses q=geolocation and replaces the
        /// ids with the location and an integer proximity. trade-only is a string here, whereas the
        /// course-apps tee-time API takes a bool.
        /// </summary>
        [Get("/rest/channel/{channelid}/facility-summaries?q=geolocation")]
        Task<FacilitySummaryCollection> GetFacilitySummariesByGeolocation(string channelid,
            [AliasAs("latitude")] float latitude,
            [AliasAs("longitude")] float longitude,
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
            [AliasAs("trade-only")] string tradeonly);

        [Get("/internal/customers/{customeremail}/subscriberkey")]
        [CustomerTokenHeader]
        Task<Dictionary<string, string>> GetCustomerSubscriberKey(string customeremail);
        
        /// <summary>
        /// guestEmailAddress defaults to null, so callers may omit it; PurchaseProducts takes the
        /// same optional parameter.
        /// </summary>
        [Post("/internal/vendors/G1/invoice")]
        [CustomerTokenHeader]
        Task<ProductInvoice> GetProductInvoice(ProductInvoiceRequest request,[GuestEmailHeader] string guestEmailAddress = null);

        [Post("/internal/vendors/G1/purchase")]
        [CustomerTokenHeader]
        Task<ProductOrder> PurchaseProducts(PurchaseInvoiceRequest request, [GuestEmailHeader] string guestEmailAddress = null);

        [CustomerTokenHeader]
        [Get("/internal/vendors/G1/course/{facilityId}/order/{orderId}")]
        Task<ProductOrder> GetOrderDetails(int facilityId, string orderId);
    }
}
