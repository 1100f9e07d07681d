/*
 * Declares the Refit client for facility lookup, course settings and product lines; each route
 * placeholder is filled from the parameter of the same name.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Refit;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.DataContracts.Relatives;

namespace Cylera.Smart.Play.Providers.Refit.Refit
{
    [Headers("Accept: application/json")]
    public interface ISmartPlayFacilityProviderRefit
    {
        /// <summary>
        /// Refit appends latitude, longitude and proximity as query parameters after the fixed q
        /// and expand; channel 5 with proximity 10 gives
        /// /rest/channel/5/facilities?q=geo-location&amp;expand=FacilityVendors&amp;latitude=...&amp;longitude=...&amp;proximity=10.
        /// </summary>
        [Get("/rest/channel/{channel}/facilities?q=geo-location&expand=FacilityVendors")]
        Task<IList<FacilityVendorDetail>> GetNearByFacilitiesAsync(int channel, [AliasAs("latitude")] double latitude, [AliasAs("longitude")] double longitude, [AliasAs("proximity")] int proximity);

        [Get("/rest/channel/{channel}/facilities/{facility}")]
        Task<FacilityDetail> GetFacilityDetailAsync(int channel, long facility);

        /// <summary>
        /// Parameters are bound by name, not position, so facilityId fills {facilityId} even though
        /// it is declared before channelId.
        /// </summary>
        [Get("/rest/channel/{channelId}/facilities/{facilityId}?expand=FacilityVendors")]
        Task<FacilityVendorDetail> GetVendorIdByFacilityId(long facilityId, int channelId);

        [Get("/internal/vendors/{vendorId}/course/{courseId}/settings")]
        Task<CourseSettings> GetCourseSettingsAsync(string vendorId, long courseId);

        /// <summary>
        /// The channel string is placed into the query string itself through the {channel}
        /// placeholder.
        /// </summary>
        [Get("/internal/course/{courseId}/settings?channelId={channel}")]
        Task<ExpandedCourseSettings> GetCourseSettingsWithCourseAndChannelIdAsync(long courseId, string channel);

        [Post("/internal/vendors/{vendorId}/products/productlines")]
        Task<List<ProductLinesResponse>> GetProductLines([Body] ProductLinesRequest request, string vendorId);
    }

}
