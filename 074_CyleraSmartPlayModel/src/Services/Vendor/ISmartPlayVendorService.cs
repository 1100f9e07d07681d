using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.DataContracts.Relatives;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Mobile.Models.DataContracts;

namespace Cylera.Smart.Play.Model.Services.Vendor
{
    /// <summary>
    /// Contract for the Vendor service methods. 
    /// </summary>
    /// <remarks>
    /// This should be implemented by all of the SmartPlayVendorService implementations. 
    /// </remarks>
    public interface ISmartPlayVendorService
    {
        /// <summary>
        /// Instance to the Active Facility
        /// </summary>
        FacilityVendorDetail ActiveFacility { get; }

        /// <summary>
        /// Sets the given facility as the active facility
        /// </summary>
        void ActivateFacility(FacilityVendorDetail facilityVendorDetail);

        /// <summary>
        /// Event when there is an error
        /// </summary>
        event EventHandler<Exception> Error;

        /// <summary>
        /// Event when there is the FacilityDetail response from the API
        /// </summary>
        event EventHandler<FacilityDetail> GetFacilityDetailResponse;

        /// <summary>
        /// Active Vendor
        /// </summary>
        FacilityVendor ActiveVendor { get; }

        /// <summary>
        /// It Returns a list of Near Facilities
        /// </summary>
        IList<FacilityVendorDetail> NearByFacilities { get; }

        /// <summary>
        /// Load nearby facilities
        /// </summary>
        Task LoadNearByFacilitiesAsync(int accuracyInMiles = 10);

        /// <summary>
        /// Load the facility from the given id
        /// </summary>
        /// <param name="facilityId"></param>
        /// <returns></returns>
        Task GetFacilityByIdAsync(long facilityId);

        /// <summary>
        /// Get the Vendor id by giving facility id
        /// </summary>
        Task<FacilityVendorDetail> GetVendorIdByFacilityId(long facilityId);

        /// <summary>
        /// Validate if the user's session might have been expired before encrypting the course information. 
        /// </summary>
        Task<bool> ValidateSessionExpirationAsync(bool forceRefresh = true);

        /// <summary>
        /// Get the facility's settings.
        /// </summary>
        Task<CourseSettings> GetCourseSettingsAsync(string vendorId, long courseId);

        /// <summary>
        /// An event to raise on an invalid session status
        /// </summary>
        event EventHandler SessionExpired;
    }
}
