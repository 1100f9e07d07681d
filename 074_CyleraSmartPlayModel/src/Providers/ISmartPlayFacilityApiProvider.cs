/*
 * Facility API calls, each returning an HttpQueryResponse: nearby facilities with their vendors
 * for a channel and position, a single facility, course settings, the vendor detail of a facility,
 * and the product lines in stock.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Common.Models;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.DataContracts.Relatives;
using CyleRa.Mobile.Models;
using CyleRa.Mobile.Models.DataContracts;

namespace Cylera.Smart.Play.Model.Providers
{
    public interface ISmartPlayFacilityApiProvider
    {
        /// Get nearby facilities
        Task<HttpQueryResponse<IList<FacilityVendorDetail>>> GetNearByFacilitiesAsync(
          int channel,
          Location currentPosition,
          int accuracy);

        Task<HttpQueryResponse<FacilityDetail>> GetFacilityAsync(int channel, long facilityId);

        Task<HttpQueryResponse<CourseSettings>> GetCourseSettingsAsync(string vendorId, long courseId);

        /// <summary>
        /// Overload keyed by facility and a string channel id; it returns the expanded settings
        /// instead of CourseSettings.
        /// </summary>
        Task<HttpQueryResponse<ExpandedCourseSettings>> GetCourseSettingsAsync(long facilityId, string channelId);

        /// <summary>
        /// Returns the whole FacilityVendorDetail rather than just a vendor id.
        /// </summary>
        Task<HttpQueryResponse<FacilityVendorDetail>> GetVendorIdByFacilityId(long facilityId, int channelId);

        /// <summary>
        /// The facility's product lines in stock, of the given line ids.
        /// </summary>
        Task<HttpQueryResponse<ProductLinesResponse>> GetProductLines(long facilityId, string vendorId, List<int> productLineIds);
    }
}
