/*
 * Sends analytics events when a course result is displayed or tapped. A featured facility shown
 * first in the results counts as PMP, and every other one counts as standard. Impression events
 * are limited to one per facility ID per tracking set. Each kind keeps its own dictionary of seen
 * IDs in Akavache's in-memory cache with a two-hour expiry. One shared semaphore makes the read,
 * add and write of either dictionary run one at a time. Taps are sent on every click without
 * tracking, and all events go to the analytics service resolved through Locator.
 */
using System;
using System.Collections.Generic; 
using System.Reactive.Linq; 
using System.Threading; 
using System.Threading.Tasks; 
using Akavache; 
using CyleRa.Business; 
using CyleRa.Business.Service; 
using Cylera.Mobile.TeetimesResult.Models; 
using CyleRa.Model;


namespace CyleRa.Business
{
    public static class PMPCourseAnalyticsUtil
    {
        /// <summary>
        /// Only the two tracking keys at the end are used here. The entries containing {0} are
        /// format strings with one placeholder.
        /// </summary>
        public class CacheKeys
        {
            public static readonly string APP_TYPE_KEY = "AppType";
            public static readonly string APP_AUTH_USER_KEY = "AuthUser";
            public static readonly string APP_FIRST_TIME_USE_KEY = "FirstTimeUsedApp";
            public static readonly string APP_SIGNUP_CUSTOMER_PROFILE_NEW_KEY = "SignUpCustomerProfileNew";
            public static readonly string APP_CUSTOMER_PROFILE_PIC = "CustomerProfilePic";
            public static readonly string APP_CURRENT_TOKEN = "AppCurrentToken";
            public static readonly string APP_RATE_THIS_APP_OBJ = "AppRateThisAppObj";
            public static readonly string APP_COUNTRIES_KEY = "CountryList";

            public static readonly string APP_STATES_KEY = "{0}_state_list";
            public static readonly string APP_COURSE_SUMMARY_KEY = "CourseSummaryKey";
            public static readonly string APP_COURSE_DIRECTIONS_KEY = "CourseDirectionsKey";
            public static readonly string APP_TEETIME_CHECKOUT_KEY = "TeeTimeCheckoutKey";
            public static readonly string APP_FACILITY_DETAILS_KEY = "FacilityDetailsKey_{0}";
            public static readonly string APP_PREVIOUS_RESUTLS_KEY = "AppPreviousResults";

            public static readonly string GUEST_TOKEN_KEY = "GuestTokenKey";
            public static readonly string GUEST_EMAIL_KEY = "GuestEmailKey";

            public static readonly string StandardCourseTracking = "StandardCourseTracking";
            public static readonly string PmpCourseTracking = "PmpCourseTracking";
        }

        /// <summary>
        /// Shared by both impression trackers, so only one read-modify-write of either dictionary
        /// runs at a time.
        /// </summary>
        private static readonly SemaphoreSlim semaphoreSlim = new SemaphoreSlim(1, 1);
        
        public static void OnItemDisplayed(ItemResult item, bool isFirstItemInResults)
        {
            var facility = item as ItemSummaryResult;

            // A non-numeric Id leaves facilityID at 0, so all such facilities share a single
            // tracking entry.
            int.TryParse(facility.Id, out int facilityID);

            if (facility.IsFeatured && isFirstItemInResults)
            {
                // Runs without being awaited; the caller returns at once, and failures are logged
                // inside the tracker.
                Task.Run(() => TrackPMPImpression(facility.CourseName, facilityID));
            }
            else
            {
                Task.Run(() => TrackStandardImpression(facility.CourseName, facilityID));
            }
        }

        public static void OnItemClick(ItemResult item, bool isFirstItemInResults)
        {
            var facility = item as ItemSummaryResult;

            if (facility.IsFeatured && isFirstItemInResults)
            {
                // Label example: a course named "Pine Hills" with Id "42" gives "Pine Hills | 42".
                SendTagManagerEvent("pmpTap", "PMP", "PMP Click", $"{facility.CourseName} | {facility.Id}");
            }
            else
            {
                SendTagManagerEvent("standardTap", "Standard", "Standard Click", $"{facility.CourseName} | {facility.Id}");
            }
        }

        private static async Task TrackPMPImpression(string FacilityName, int FacilityID)
        {
            try
            {
                // The finally block releases the semaphore, so an exception from the cache or
                // analytics call does not leave it held.
                await semaphoreSlim.WaitAsync();

                var pmpCourses = await BlobCache.InMemory.GetOrCreateObject(CacheKeys.PmpCourseTracking, () => new Dictionary<int, int>()).GetAwaiter();

                if (!pmpCourses.ContainsKey(FacilityID))
                {
                    // Key and value are both the facility ID; the dictionary serves only as a set
                    // of IDs already reported.
                    pmpCourses.Add(FacilityID, FacilityID);
                    // Each write stores the whole set again with a new two-hour expiry counted
                    // from now.
                    await BlobCache.InMemory.InsertObject<Dictionary<int, int>>(CacheKeys.PmpCourseTracking, pmpCourses, TimeSpan.FromHours(2)).GetAwaiter();
                    // If the write throws, this line is skipped and the exception is logged, so no
                    // event is sent for that display.
                    SendTagManagerEvent("pmpImpression", "PMP", "PMP Impression", $"{FacilityName} | {FacilityID}");
                }
            }
            catch (Exception exc)
            {
                ExceptionService.LogException(exc, $"{typeof(PMPCourseAnalyticsUtil).Name}", $"{nameof(TrackPMPImpression)}");
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }

        private static async Task TrackStandardImpression(string FacilityName, int FacilityID)
        {
            try
            {
                await semaphoreSlim.WaitAsync();

                // Same steps as TrackPMPImpression, applied to the standard-course set under its
                // own cache key.
                var standardCourses = await BlobCache.InMemory.GetOrCreateObject(CacheKeys.StandardCourseTracking, () => new Dictionary<int, int>()).FirstAsync().GetAwaiter();

                if (!standardCourses.ContainsKey(FacilityID))
                {
                    standardCourses.Add(FacilityID, FacilityID);
                    await BlobCache.InMemory.InsertObject<Dictionary<int, int>>(CacheKeys.StandardCourseTracking, standardCourses, TimeSpan.FromHours(2)).GetAwaiter();
                    SendTagManagerEvent("standardImpression", "Standard", "Standard Impression", $"{FacilityName} | {FacilityID}");
                }
            }
            catch (Exception exc)
            {
                ExceptionService.LogException(exc, $"{typeof(PMPCourseAnalyticsUtil).Name}", $"{nameof(TrackStandardImpression)}");
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }

        private static void SendTagManagerEvent(string EventName, string Category, string Action, string Label)
        {
            // Resolves the analytics service on every call and passes the event name, category,
            // action and label in that order.
            Locator.Get<Service.IAnalyticsService>().OnEvent(EventName, Category, Action, Label);
        }
    }
}
