/*
 * Finds facilities near the device's current location and keeps those with a non-blacklisted
 * vendor, a course whose settings enable the smart-play menu, and at least one valid menu, ordered
 * by distance. LoadNearByFacilitiesAsync runs one ConfirmValidCourse per facility concurrently;
 * each fetches course settings, then the menu, and caches the filtered menus on that facility. The
 * general provider supplies the channel id, location, blacklist and session handling. Failures
 * surface through the Error event, a null return or debug output, depending on the method.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Common.Models;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.DataContracts.Relatives;
using Cylera.Smart.Play.Model.Providers;
using Cylera.Smart.Play.Model.Services;
using Cylera.Smart.Play.Model.Services.Vendor;
using CyleRa.SmartPlay.WebApi.Contracts;
using System.Diagnostics;
using System.Linq;
using CyleRa.Mobile.Models;
using QueryResponse = Cylera.Mobile.Services.Common.Models.QueryResponse;
using FacilityVendor = Cylera.Smart.Play.Model.DataContracts.FacilityVendor;
using FacilityDetail = CyleRa.Mobile.Models.DataContracts.FacilityDetail;

namespace Cylera.Smart.Play.Services.Vendor
{
    public class SmartPlayVendorService : ISmartPlayVendorService
    {
        public FacilityVendorDetail ActiveFacility { get; protected set; }

        public IList<FacilityVendorDetail> NearByFacilities { get; protected set; }

        /// <summary>
        /// Null when no facility is active or any level of the vendor chain is missing; facilities
        /// from NearByFacilities have already had blacklisted vendors removed.
        /// </summary>
        public FacilityVendor ActiveVendor => ActiveFacility?.FacilityVendors?.Value?.Vendors?.FirstOrDefault();

        public event EventHandler<FacilityDetail> GetFacilityDetailResponse;

        public event EventHandler<Exception> Error;

        public event EventHandler SessionExpired;

        protected readonly ISmartPlayFacilityApiProvider facilityApiProvider;

        protected readonly IGnGeneralProvider gnGeneralProvider;

        protected readonly ISmartPlayMenuApiProvider menuApiProvider;

        public SmartPlayVendorService(ISmartPlayFacilityApiProvider facilityApiProvider,
            IGnGeneralProvider gnGeneralProvider, ISmartPlayMenuApiProvider menuApiProvider)
        {
            this.facilityApiProvider =
                facilityApiProvider ?? throw new ArgumentNullException(nameof(facilityApiProvider));
            this.gnGeneralProvider = gnGeneralProvider ?? throw new ArgumentNullException(nameof(gnGeneralProvider));
            this.menuApiProvider = menuApiProvider ?? throw new ArgumentNullException(nameof(menuApiProvider));
        }

        public virtual async Task LoadNearByFacilitiesAsync(int accuracyInMiles)
        {
            try
            {
                // Cleared first so that a failure or an empty result leaves null rather than the
                // previous list.
                NearByFacilities = null;
                var channelId = gnGeneralProvider.GetChannelId();
                var location = await this.gnGeneralProvider.GetCurrentLocationAsync(100d);
                var result = await facilityApiProvider.GetNearByFacilitiesAsync(channelId, location, accuracyInMiles);
                if (result.Success && result.Result?.Count > 0)
                {
                    // Failed checks come back as (0, null) instead of throwing, so one bad course
                    // does not fault the whole WhenAll.
                    var tasks = result.Result.Select(this.ConfirmValidCourse).ToList();
                    var courses = await Task.WhenAll(tasks);
                    // Example: facilities 5 and 7 where 7's settings have EnableSmartPlayMenu
                    // false, or failed (null settings), gives enabledCourses = [5].
                    var enabledCourses = courses.Where(item => item.Item2?.EnableSmartPlayMenu == true).Select(item => item.Item1).ToList();
                    // HasActiveVendor also strips blacklisted vendors from each facility it
                    // checks, so the stored facilities carry the cleaned lists.
                    NearByFacilities = result.Result
                        .Where(item => HasActiveVendor(item) && enabledCourses.Contains(item.ID))
                        .OrderBy(x => x.Distance).ToList();
                }
            }
            catch (Exception e)
            {
                // Any exception from the location, API or validation steps ends here, leaving
                // NearByFacilities null.
                Error?.Invoke(this, e);
            }
        }

        protected virtual FacilityVendorDetail CleanBlacklistedVendors(FacilityVendorDetail vendorDetail)
        {
            var vendors = vendorDetail?.FacilityVendors?.Value?.Vendors;
            if (vendors != null)
            {
                // Replaces the vendor list on the passed object itself, so the filtering is
                // visible to every holder of that instance.
                vendorDetail.FacilityVendors.Value.Vendors = vendors
                    .Where(x => !this.gnGeneralProvider.IsVendorBlacklisted(x)).ToList();
            }
            return vendorDetail;
        }

        protected virtual bool HasActiveVendor(FacilityVendorDetail vendorDetail)
        {
            vendorDetail = CleanBlacklistedVendors(vendorDetail);
            return vendorDetail?.FacilityVendors?.Value?.Vendors?.Count > 0;
        }

        public virtual async Task<FacilityVendorDetail> GetVendorIdByFacilityId(long facilityId)
        {
            var channelId = this.gnGeneralProvider.GetChannelId();
            var result = await this.facilityApiProvider.GetVendorIdByFacilityId(facilityId, channelId);
            // On failure the Error event is raised and null is returned, so callers must handle
            // null.
            if (result.Success)
            {
                return result.Result;
            }
            Error?.Invoke(this, result.Error);
            return null;
        }

        public virtual async Task GetFacilityByIdAsync(long facilityId)
        {
            int channel = this.gnGeneralProvider.GetChannelId();
            var result = await this.facilityApiProvider.GetFacilityAsync(channel, facilityId);
            if (result.Success)
            {
                GetFacilityDetailResponse?.Invoke(this, result.Result);
                return;
            }
            Error?.Invoke(this, result.Error);
        }

        public virtual void ActivateFacility(FacilityVendorDetail facilityVendorDetail)
        {
            ActiveFacility = facilityVendorDetail;
            // Passing null clears the active facility without touching the session.
            if (ActiveFacility != null)
            {
                this.gnGeneralProvider.RestartSmartPlaySession();
            }
        }

        public virtual async Task<bool> ValidateSessionExpirationAsync(bool forceRefresh = true)
        {
            var valid = await this.gnGeneralProvider.IsSmartPlaySessionActiveAsync();
            // The expiry event fires only when forceRefresh is true; with false, an expired
            // session is just reported through the return value.
            if (!valid & forceRefresh)
            {
                SessionExpired?.Invoke(this, EventArgs.Empty);
            }
            // A still-active session is restarted on every successful check.
            if (valid)
            {
                this.gnGeneralProvider.RestartSmartPlaySession();
            }
            return valid;
        }

        public virtual async Task<CourseSettings> GetCourseSettingsAsync(string vendorId, long courseId)
        {
            var result = await this.facilityApiProvider.GetCourseSettingsAsync(vendorId, courseId);
            if (result.Success)
            {
                return result.Result;
            }
            // Failure yields null without raising Error, unlike GetVendorIdByFacilityId.
            return null;
        }

        public virtual async Task<(long, CourseSettings)> ConfirmValidCourse(FacilityVendorDetail course)
        {
            var courseId = course.ID;
            try
            {
                var channelId = this.gnGeneralProvider.GetChannelId().ToString();
                var result = await this.facilityApiProvider.GetCourseSettingsAsync(courseId, channelId);
                // A course without a vendor id cannot have its menu fetched, so it counts as
                // invalid.
                if (result.Success && !string.IsNullOrWhiteSpace(result.Result.VendorId))
                {
                    var menu = await this.menuApiProvider.GetMenuByLocationAsync(result.Result.VendorId, courseId);
                    if (menu.Success && menu.Result?.GetValidMenus()?.Count > 0)
                    {
                        // The filtered menus are stored on the facility object so the loaded menu
                        // travels with it.
                        course.CachedMenu = menu.Result.GetValidMenus();
                        return (courseId, result.Result);
                    }
                }
                // Reached when settings failed, lacked a vendor id, or produced no valid menu.
                Debug.WriteLine($"SmartPlayVendorService - GetCourseSettingsAsync - Result Error: {courseId} => {result.Error}");
            }
            catch (Exception e)
            {
                Debug.WriteLine($"SmartPlayVendorService - GetCourseSettingsAsync - Caught Error: {courseId} => {e}");
            }
            // A zero id with null settings marks an invalid course; the null settings exclude it
            // in LoadNearByFacilitiesAsync.
            return (0, null);
        }
    }
}
