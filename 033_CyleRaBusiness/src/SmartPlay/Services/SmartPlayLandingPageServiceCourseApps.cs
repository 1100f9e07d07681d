/*
 * Builds the list of facilities shown in the course app's SmartPlay menu from the facilities
 * section of the app configuration, fetching each facility's details from the facility API and
 * deciding whether it is open now. LoadFacilitiesWithStatus drives the flow. First it reads the
 * configured facilities through GetMenuFacilitiesConfiguration, which marks a facility by its day
 * schedule when one is configured and otherwise leaves it to geolocation. Then it loads the vendor
 * service's nearby facilities, which the geolocation check reads. Facilities that pass either test
 * get their course settings applied, and those settings can switch a facility off again. The final
 * list is published in FacilitiesAvailability.
 */
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Smart.Play.Model;
using Cylera.Smart.Play.Model.Data;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.DataContracts.Relatives;
using Cylera.Smart.Play.Model.Providers;
using Cylera.Smart.Play.Model.Services.CheckIn;
using Cylera.Smart.Play.Model.Services.Devices;
using Cylera.Smart.Play.Model.Services.Orders;
using Cylera.Smart.Play.Model.Services.Vendor;
using Cylera.Smart.Play.Services.LandingPage;
using CyleRa.Business.Features;
using CyleRa.Business.Security;
using CyleRa.Business.Services.Features;
using CyleRa.Business.Util;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Common.Models;
using CyleRa.Model;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CyleRa.Business.SmartPlay.Services
{
    public class SmartPlayLandingPageServiceCourseApps : SmartPlayLandingPageService
    {
        protected IGnGeneralProvider _gnGeneralProvider;
        protected ISmartPlayFacilityApiProvider _smartPlayFacilityApiProvider;
        protected IFeatureService _featureService;

        public bool SPMenuScheduled = false;
        public long FacilityIdScheduled = 0;

        /// <summary>
        /// Assigned only after every configured facility has been checked, so readers never see a
        /// list that is still being processed; it stays null until the first load finishes.
        /// </summary>
        public IList<FacilityDetailWithStatus> FacilitiesAvailability { get; protected set; }

        public SmartPlayLandingPageServiceCourseApps(ISmartPlayOrderApiProvider orderApiProvider, ISmartPlayVendorService vendorService, IGnGeneralProvider generalProvider, ISmartPlayDevicesService deviceService, IAuthenticationService AuthenticationService, ISmartPlayOrderService OrderService, ISmartPlayCheckInService CheckInApiService, ISmartPlayFacilityApiProvider smartPlayFacilityApiProvider, IFeatureService featureService) : 
            base(orderApiProvider, vendorService, generalProvider, deviceService, AuthenticationService, OrderService, CheckInApiService)
        {
            _gnGeneralProvider = generalProvider;
            _smartPlayFacilityApiProvider = smartPlayFacilityApiProvider;
            _featureService = featureService;
        }

        public async Task<FacilityVendorDetail> GetFacilityById(long facilityId)
        {
            var channel = _gnGeneralProvider.GetChannelId();
            // The facility call uses the channel from the general provider. On failure the method
            // returns null, and GetMenuFacilitiesConfiguration skips that facility.
            var result = await _smartPlayFacilityApiProvider.GetFacilityAsync(channel, facilityId);

            if (result.Success)
            {
                // Serializing the result and deserializing it again converts it into
                // FacilityVendorDetail by matching JSON property names. Properties with no match
                // are dropped or left at their defaults.
                FacilityVendorDetail facilityVendorDatails = JsonConvert.DeserializeObject<FacilityVendorDetail>(JsonConvert.SerializeObject(result.Result));
                return facilityVendorDatails;
            }
            return null;
        }

        protected virtual async Task LoadFacilitiesWithStatus()
        {
            var configuredFacilities = await GetMenuFacilitiesConfiguration();
            var curDateTime = DateTime.Now;
            // Nearby facilities must be loaded before the loop, because
            // IsFacilityAvaiableByGeolocation reads vendorService.NearByFacilities.
            await vendorService.LoadNearByFacilitiesAsync(generalProvider.NearbyFacilityAccuracyInMiles);

            foreach (var currentFacility in configuredFacilities)
            {
                // A facility already open by schedule skips the geolocation test, and that test
                // only passes for the Geolocation type. A scheduled facility that is closed right
                // now therefore stays unavailable even when the user is nearby.
                if (currentFacility.IsCurrentlyAvailable || IsFacilityAvaiableByGeolocation(currentFacility))
                {
                    currentFacility.IsCurrentlyAvailable = true;
                    // Course settings are fetched only for facilities that passed, so unavailable
                    // ones keep their default menu and check-in flags.
                    await LoadFacilitySettings(currentFacility);
                }
            }

            FacilitiesAvailability = configuredFacilities;
            }

        protected virtual async Task LoadFacilitySettings(FacilityDetailWithStatus facility)
        {
            if (facility != null && facility.FacilityDetail != null)
            {
                // The first vendor linked to the facility decides which settings apply. When the
                // facility has no vendor id, the active vendor is used instead.
                var vendorId = facility.FacilityDetail?.FacilityVendors?.Value?.Vendors?.FirstOrDefault()?.VendorId;
                if (string.IsNullOrWhiteSpace(vendorId))
                {
                    vendorId = vendorService.ActiveVendor.VendorId;
                }
                var settings = await vendorService.GetCourseSettingsAsync(vendorId, facility.FacilityDetail.ID);
                facility.EnableSmartPlayMenu = settings.EnableSmartPlayMenu;
                facility.EnablePayCheckIn = settings.EnablePayCheckIn;
                // A disabled SmartPlay menu overrides the schedule or location result and marks
                // the facility unavailable.
                if (!facility.EnableSmartPlayMenu)
                {
                    facility.IsCurrentlyAvailable = false;
                }
            }
        }

        private bool IsFacilityAvaiableByGeolocation(FacilityDetailWithStatus facility)
        {
            // A missing or empty nearby list gives false without searching. Otherwise the facility
            // matches when its ID appears among the nearby facilities.
            if (facility.AvailabilityType == FacilityAvailabilityType.Geolocation && (vendorService.NearByFacilities?.Count ?? 0) > 0 && vendorService.NearByFacilities.Any(x => x.ID == facility.FacilityDetail.ID))
            {
                return true;
            }
            return false;
        }

        protected async Task<IList<FacilityDetailWithStatus>> GetMenuFacilitiesConfiguration()
        {
            var facilitiesConfiguration = new List<FacilityDetailWithStatus>();
            var facilitiesSection = CyleRaAppConfig.GetSection(CyleraConfigConstant.ConfigFileSectionFacilities, true);

            if (facilitiesSection != null)
            {

                foreach (var currentFacility in facilitiesSection.GetChildren())
                {
                    // Entries whose facility id does not parse as an int, for example "abc" or an
                    // empty value, are skipped without error.
                    if (!int.TryParse(currentFacility[CyleraConfigConstant.ConfigFilePropertyFacilityId], out var currentFacilityId))
                    {
                        continue;
                    }

                    // One API call is made per configured facility, awaited in turn, so the load
                    // time grows with the number of entries.
                    var facilityDetail = await GetFacilityById(currentFacilityId);
                    if (facilityDetail == null)
                    {
                        continue;
                    }

                    var dayDictionary = new Dictionary<DayOfWeek, FacilityAvailableScheduleDay>();
                    // Geolocation is the default. It changes to Schedule only when the schedule
                    // yields at least one day with a parseable day number.
                    var availabilityType = FacilityAvailabilityType.Geolocation;
                    bool isCurrentlyAvailable = false;

                    var schedules = currentFacility.GetSection("spMenuFacilitiesSchedule");
                    if (schedules != null)
                    {
                        // Only the first child of the schedule section is read; any further
                        // schedules are ignored.
                        var schedule = schedules.GetChildren()?.FirstOrDefault();
                        if (schedule != null)
                        {
                            dayDictionary = GetScheduleDays(facilityDetail, schedule);
                            if (dayDictionary.Any())
                            {
                                availabilityType = FacilityAvailabilityType.Schedule;
                                // The facility counts as open when any configured day's window
                                // contains the facility's current local time, which
                                // GetScheduleDays records as IsAvailableToday.
                                isCurrentlyAvailable = dayDictionary.Any(x=> x.Value.IsAvailableToday);
                            }
                        }
                    }

                    facilitiesConfiguration.Add(new FacilityDetailWithStatus
                    {
                        FacilityDetail = facilityDetail,
                        IsCurrentlyAvailable = isCurrentlyAvailable,
                        AvailabilityType = availabilityType,
                        AvailableScheduleSunday = TeeTimesCourseAppUtil.GetValue(dayDictionary, DayOfWeek.Sunday),
                        AvailableScheduleMonday = TeeTimesCourseAppUtil.GetValue(dayDictionary, DayOfWeek.Monday),
                        AvailableScheduleTuesday = TeeTimesCourseAppUtil.GetValue(dayDictionary, DayOfWeek.Tuesday),
                        AvailableScheduleWednesday = TeeTimesCourseAppUtil.GetValue(dayDictionary, DayOfWeek.Wednesday),
                        AvailableScheduleThursday = TeeTimesCourseAppUtil.GetValue(dayDictionary, DayOfWeek.Thursday),
                        AvailableScheduleFriday = TeeTimesCourseAppUtil.GetValue(dayDictionary, DayOfWeek.Friday),
                        AvailableScheduleSaturday = TeeTimesCourseAppUtil.GetValue(dayDictionary, DayOfWeek.Saturday),
                    });
                }
            }
            return facilitiesConfiguration;
        }

        public override void GoBackToHomeTab(int tabIndex)
        {
            // tabIndex is not used; going back always activates the Home feature.
            _featureService.ActivateFeature(GnFeatureType.Home);
        }

        private Dictionary<DayOfWeek, FacilityAvailableScheduleDay> GetScheduleDays(FacilityVendorDetail facilityDetail, IConfigurationSection schedule)
        {
            var dayDictionary = new Dictionary<DayOfWeek, FacilityAvailableScheduleDay>();
            var daysSection = schedule.GetSection(CyleraConfigConstant.ConfigFilePropertySPMenuDaysSection);

            // An empty days section returns an empty dictionary, which leaves the facility as
            // Geolocation type.
            if (daysSection != null && daysSection.GetChildren().Any())
            {
                // The facility's local time is UTC shifted by its TimeZoneOffset in hours. With an
                // offset of -5 and 14:00 UTC on a Monday, this gives 09:00 on Monday.
                var currentFacilityDateTime = DateTime.UtcNow.AddHours((double)facilityDetail.TimeZoneOffset);

                foreach (var dayConfiguration in daysSection.GetChildren())
                {
                    // The number is cast straight to DayOfWeek, where 0 is Sunday and 6 is
                    // Saturday. An entry whose day does not parse is skipped.
                    if (int.TryParse(dayConfiguration[CyleraConfigConstant.ConfigFilePropertySPMenuDayOfWeek], out var dayOfWeek))
                    {
                        // A From or To value that fails to parse becomes 00:00. If both fail, the
                        // window matches only at exactly midnight.
                        TimeSpan.TryParse(dayConfiguration[CyleraConfigConstant.ConfigFilePropertySPMenuDayFrom], out var timeFrom);
                        TimeSpan.TryParse(dayConfiguration[CyleraConfigConstant.ConfigFilePropertySPMenuDayTo], out var timeTo);

                        var day = (DayOfWeek)dayOfWeek;
                        var facilityScheduleDay = new FacilityAvailableScheduleDay
                        {
                            ScheduledFrom = timeFrom,
                            ScheduledTo = timeTo
                        };

                        // Both bounds are inclusive. For a window from 08:00 to 18:00, local 18:00
                        // on that day counts and 18:01 does not. A window whose From is later than
                        // its To never matches.
                        if (currentFacilityDateTime.DayOfWeek == day && currentFacilityDateTime.TimeOfDay >= timeFrom && currentFacilityDateTime.TimeOfDay <= timeTo)
                        {
                            facilityScheduleDay.IsAvailableToday = true;
                        }

                        // When a weekday is configured more than once, the first entry wins and
                        // later ones are ignored.
                        if (!dayDictionary.ContainsKey(day))
                            dayDictionary.Add(day, facilityScheduleDay);
                    }
                }
            }

            return dayDictionary;
        }
    }
}
