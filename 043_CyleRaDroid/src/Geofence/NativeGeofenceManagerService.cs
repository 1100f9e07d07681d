/*
 * Runs the Android side of geofencing on top of a base geofence manager: it decides when the user
 * counts as on course, starts location tracking, refreshes the nearby geofences and sends a
 * notification on departure. A refresh runs in the background. It checks whether Smart Play is
 * active, gets the current location, searches nearby locations, keeps only the requested facility,
 * adds a global geofence, checks whether the user is already inside and saves the list. The enter
 * and exit callbacks share the on-course flag held by the location checker, so each transition
 * takes effect once. Most public entry points start work with Task.Run and return before that work
 * finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Cylera.Geofence.Common.Model;
using Cylera.Geofence.Common.Provider;
using Cylera.Geofence.Common.Providers;
using Cylera.Geofence.Common.Service;
using Cylera.Geofence.Droid;
using Cylera.Smart.Play.Model.Providers;
using CyleRa.Business.Geofence;
using CyleRa.Business.Notifications;
using CyleRa.Business.Services.Geofence;
using CyleRa.Business.Services.Geofence.Qa;
using CyleRa.Droid.Notifications;
using CyleRa.Model;
using Xamarin.Essentials;

namespace CyleRa.Droid.Geofence
{
    public class NativeGeofenceManagerService : BaseDroidGeofenceManagerService, ICustomGeofenceManagerService
    {
        #region Properties

        /// <summary>
        /// Holds the shared on-course flag: enter only sets it when it is false and exit only
        /// clears it when it is true, so repeated platform events do not log or notify twice.
        /// </summary>
        protected readonly IOnPropertyLocationChecker _onPropertyLocationChecker;

        /// <summary>
        /// Created in the constructor rather than injected, so every instance writes through its
        /// own logger.
        /// </summary>
        protected readonly GeofenceLogger logger;

        protected readonly ISmartPlayCustomerInfoService _smartPlayCustomerInfoService;

        protected readonly IOnPropertyNotificationsService _notificationsService;

        protected readonly ILocalNotificationsService _localNotificationsService;

        protected readonly IGnGeneralProvider _gnGeneralProvider;

        protected readonly ISmartPlayFacilityApiProvider _facilityApiProvider;

        protected readonly ISmartPlayWebApiProvider _smartPlayWebApiProvider;

        #endregion

        #region Constructor


        /// <summary>
        /// Broadcast receiver targeted by the PendingIntent built in GetGeofencePendingIntent.
        /// </summary>
        protected override Type GeofenceBroadcastReceiverType => typeof(GeofenceBroadcastReceiver);

        protected override Type LocationTrackerServiceType => typeof(DroidLocationTrackerService);

        /// <summary>
        /// Each dependency beyond the two handed to the base class is checked at construction, so a
        /// missing registration fails here with ArgumentNullException instead of later inside a
        /// background task.
        /// </summary>
        public NativeGeofenceManagerService(
            IGeofenceApiServiceProvider apiServiceProvider,
            IGeofenceGeneralProvider generalProvider,
            ISmartPlayCustomerInfoService smartPlayCustomerInfoService,
            IOnPropertyNotificationsService notificationsService,
            ILocalNotificationsService localNotificationsService,
            IOnPropertyLocationChecker onPropertyLocationChecker,
            IGnGeneralProvider gnGeneralProvider,
            ISmartPlayFacilityApiProvider facilityApiProvider,
            ISmartPlayWebApiProvider smartPlayWebApiProvider)
            : base(apiServiceProvider, generalProvider)
        {
            _smartPlayCustomerInfoService = smartPlayCustomerInfoService ?? throw new ArgumentNullException(nameof(smartPlayCustomerInfoService));
            _onPropertyLocationChecker = onPropertyLocationChecker ?? throw new ArgumentNullException(nameof(onPropertyLocationChecker));
            _notificationsService = notificationsService ?? throw new ArgumentNullException(nameof(notificationsService));
            _localNotificationsService = localNotificationsService ?? throw new ArgumentNullException(nameof(localNotificationsService));
            _gnGeneralProvider = gnGeneralProvider ?? throw new ArgumentNullException(nameof(gnGeneralProvider));
            _facilityApiProvider = facilityApiProvider ?? throw new ArgumentNullException(nameof(facilityApiProvider));
            _smartPlayWebApiProvider = smartPlayWebApiProvider ?? throw new ArgumentNullException(nameof(smartPlayWebApiProvider));
            logger = new GeofenceLogger();
        }
        #endregion

        #region Override Methods
        protected override PendingIntent GetGeofencePendingIntent()
        {
            // Reuse the PendingIntent if we already have it.
            if (pendingIntent == null)
            {
                var intent = new Intent(Context, GeofenceBroadcastReceiverType);

                // From API 31 the Mutable flag is set so location services can fill in transition
                // data. UpdateCurrent keeps one PendingIntent and replaces its extras on reuse.
                PendingIntentFlags intentFlags = (int)Build.VERSION.SdkInt >= 31
                    ? PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Mutable
                    : PendingIntentFlags.UpdateCurrent;

                // Request code 0 with an extras-free intent to the same receiver means every call
                // that reaches here resolves to the same broadcast PendingIntent, which is then
                // cached in pendingIntent.
                pendingIntent = PendingIntent.GetBroadcast(Context, 0, intent, intentFlags);
            }
            return pendingIntent;
        }

        /// <summary>
        /// Packs the parameters the tracking service reads by these key names; renaming a key here
        /// needs the same change where the bundle is read.
        /// </summary>
        protected override Bundle GetServiceTrackerBundle(GeofenceDetails geofence)
        {
            Bundle serviceBundle = new Bundle();
            serviceBundle.PutLong("FacilityIdParameter", geofence.FacilityId);
            serviceBundle.PutString("NotificationTitleParameter", GetWelcomeTitleFormatted(geofence));
            serviceBundle.PutString("NotificationTextParameter", GetWelcomeTextFormatted(geofence));
            // The provider value is in seconds and the bundle expects milliseconds, e.g. 30
            // seconds becomes 30000.
            long minTimeMilliseconds = generalProvider.ReportLocationMinTimeInSeconds * 1000;
            serviceBundle.PutLong("TrackingTimeInMillisecondsParameter", minTimeMilliseconds);
            serviceBundle.PutFloat("TrackingDistanceInMetersParameter", (float)generalProvider.LocationManagerMinDistanceInMeters);
            return serviceBundle;
        }

        protected override void StarTrackingLocation(GeofenceDetails geofence)
        {
            // Customer info is refreshed after the base class starts tracking; the task is not
            // awaited, so a failure there does not stop tracking.
            base.StarTrackingLocation(geofence);
            Task.Run(() => _smartPlayCustomerInfoService.UpdateAuthenticatedCustomerInfoAsync(true));
        }

        protected override void DidEnterGeofence(GeofenceDetails geofence)
        {
            // Counts as entering only for a non-global geofence, while not already on course, and
            // for the main facility or one listed in FacilityIds; a null FacilityIds list counts
            // as not listed. The long FacilityId is cast to int for the list lookup.
            var isGetInLocation = !geofence.IsGlobal && !_onPropertyLocationChecker.IsOnCourse &&
                (CyleraConfigConstant.MainFacilityId == geofence.FacilityId ||
                (CyleraConfigConstant.FacilityIds?.ToList().Contains((int)geofence.FacilityId) ?? false));
            if (isGetInLocation)
            {
                _onPropertyLocationChecker.SetIsOnCourse(true);
                logger.LogEnterGeofence(geofence);
            }
        }

        protected override void DidExitGeofence(GeofenceDetails geofence)
        {
            // Global geofences never end the on-course state, and an exit while already off course
            // is ignored, so the departure notification is sent once per stay.
            if (!geofence.IsGlobal && _onPropertyLocationChecker.IsOnCourse)
            {
                _onPropertyLocationChecker.SetIsOnCourse(false);
                logger.LogExitGeofence(geofence);
                Task.Run(SendNotificationOnDepartureAsync);
            }
        }

        /// <summary>
        /// Position updates sent by the base class are logged as reported, while
        /// ReportUserGeoLocation logs the same position as not reported before handing it to the
        /// base class.
        /// </summary>
        protected override void DidReportPositionUpdate(GeofenceDetails geofence, GeoCoordinate position, bool forced)
            => LogReportUserGeoLocation(geofence, position, isReported: true);

        public override void ReportUserGeoLocation(
            GeofenceDetails geofence,
            GeoCoordinate position,
            bool force = false)
        {
            // Returns at once; the lookup, logging and base report run on the thread pool.
            Task.Run(async () =>
            {
                // A geofence with no Id but a facility id is swapped for the saved geofence of
                // that facility. If nothing is saved or none matches, the original object is
                // reported as given.
                if (string.IsNullOrWhiteSpace(geofence.Id) && geofence.FacilityId != 0)
                {
                    IList<GeofenceDetails> geofences = await generalProvider.GetGeofencesAsync();
                    if (geofences != null && geofences.Any())
                    {
                        var foundGeofence = geofences.FirstOrDefault(x => x.FacilityId == geofence.FacilityId);
                        if (foundGeofence != null)
                        {
                            geofence = foundGeofence;
                        }
                    }
                }

                LogReportUserGeoLocation(geofence, position, false);
                base.ReportUserGeoLocation(geofence, position, force);
            });
        }

        protected virtual void LogReportUserGeoLocation(
            GeofenceDetails geofence,
            GeoCoordinate position,
            bool isReported)
        {
            logger.LogUserLocation(geofence, position, isReported);
        }


        /// <summary>
        /// Fire-and-forget: the caller is not told when the refresh finishes or whether it failed,
        /// because failures are only logged inside the task.
        /// </summary>
        public virtual void RefreshGeofencesCourseApps(long facilityId) => Task.Run(() => RefreshGeofencesAsyncCourseApps(facilityId));

        /// <summary>
        /// Forces the collection the last location refreshing the geofences list..
        /// </summary>
        public virtual void ForceRefreshGeofencesPosition()
        {
            // A forced refresh is only sent when the tracker already runs in the foreground; the
            // empty GeofenceDetails only carries the action name.
            if (DroidLocationTrackerService.IsServiceRunningInForeground(Context))
            {
                RunForegroundService(new GeofenceDetails(), "ActionForceRefreshLocation");
            }
        }
        protected virtual async Task RefreshGeofencesAsyncCourseApps(long facilityId)
        {
            try
            {
                // When Smart Play is off, tracking is stopped and all geofences are removed
                // without saving a new list.
                var isSmartPlayActive = await generalProvider.IsSmartPlayActiveAsync();
                if (!isSmartPlayActive)
                {
                    // Stop the tracking service.
                    ForceStopTrackingLocation();
                    UnregisterGeofences();
                    return;
                }

                // A null location ends the refresh with the previously registered geofences left
                // in place.
                var currentLocation = await generalProvider.GetCurrentLocationAsync(generalProvider.RefreshGeofencesAccuracyInMeters);
                if (currentLocation != null)
                {
                    var response = await _smartPlayWebApiProvider.SearchLocationsAsync(
                        currentLocation.Latitude,
                        currentLocation.Longitude,
                        radius: generalProvider.NearbyGeofencesRadiusInMiles,
                        limit: generalProvider.NearbyGeofencesMaxResultCount);

                    // A null response or result gives an empty list, and null entries are skipped
                    // before mapping.
                    IList<GeofenceDetails> geofences = response?.Result
                        ?.Where(x => x != null)
                        .Select(x => new GeofenceDetails
                        {
                            DistanceFromFacilityInMiles = x.Distance,
                            FacilityId = x.FacilityId,
                            FacilityName = x.Name,
                            Location = new GeoCoordinate
                            {
                                Latitude = x.Latitude,
                                Longitude = x.Longitude,
                            },
                            RadiusInMeters = x.RadiusMeters,
                        })
                        .ToList() ?? new List<GeofenceDetails>();

                    int count = geofences?.Count ?? 0;

                    generalProvider.LogEvent($"geofences count provided:{count}," +
                                             $" for the location: [{currentLocation?.Latitude},{currentLocation?.Longitude}]," +
                                             $" withing a radio of :{generalProvider.NearbyGeofencesRadiusInMiles} miles, with a max result count of:{generalProvider.NearbyGeofencesMaxResultCount}");

                    // Unregistering happens before filtering, so a search with no results leaves
                    // no geofences registered and nothing saved.
                    UnregisterGeofences();
                    if (count > 0)
                    {
                        // Walks from the end so removing an item does not shift the ones still to
                        // be checked. For example, with facility ids 5, 7, 5 and facilityId 5,
                        // only the 7 is removed and two remain.
                        for (var i = count - 1; i >= 0; i--)
                        {
                            if (geofences[i].FacilityId != facilityId)
                            {
                                geofences.Remove(geofences[i]);
                            }
                        }

                        foreach (GeofenceDetails item in geofences)
                        {
                            // Ids are set before the entry check, because
                            // CheckIfUserEnteredGeofence passes geofence.Id to OnEnterGeofence.
                            item.SetId();
                        }

                        // The global geofence is added only when at least one facility geofence
                        // survived the filter.
                        if (geofences.Count > 0)
                        {
                            geofences = AttachGlobalGeofenceToList(geofences, currentLocation);
                        }

                        // The entry check runs alongside saving and is not awaited, so it may
                        // finish before or after the save.
                        Task.Run(() => CheckIfUserEnteredGeofence(geofences));
                        await SaveGeofencesAsync(geofences);
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure in the refresh is logged under the name "RefreshGeofencesAsync"
                // and swallowed.
                generalProvider?.LogException(ex, nameof(NativeGeofenceManagerService), "RefreshGeofencesAsync");
            }
        }

        private async Task CheckIfUserEnteredGeofence(IList<GeofenceDetails> geofences)
        {
            // A list made only of global geofences skips the location lookup entirely.
            GeofenceDetails geofence = geofences.FirstOrDefault(x => !x.IsGlobal);
            if (geofence == null)
            {
                return;
            }

            // Fetches the current location with 100 as its argument.
            CyleRa.Mobile.Models.Location location = await _gnGeneralProvider.GetCurrentLocationAsync(100);

            foreach (var cachedGeofence in geofences)
            {
                // On the first non-global geofence that contains the location, the enter events
                // are raised with the first non-global geofence of the list, and the loop stops.
                if (!cachedGeofence.IsGlobal && IsLocationInsideGeofence(location, cachedGeofence))
                {
                    OnEnterGeofence(geofence.Id);
                    DidEnterGeofence(geofence);
                    break;
                }
            }
        }

        private bool IsLocationInsideGeofence(CyleRa.Mobile.Models.Location location, GeofenceDetails geofence)
        {
            try
            {
                // Both the distance and the radius are in miles. For example, a distance of 0.05
                // against a radius of 0.1 counts as inside. Any exception, including a null
                // location or geofence location, is logged and treated as outside.
                var distance = Xamarin.Essentials.Location.CalculateDistance(geofence.Location.Latitude, geofence.Location.Longitude, location.lat, location.lng, DistanceUnits.Miles);
                return distance <= geofence.GetRadiusInMiles();
            }
            catch (Exception ex)
            {
                generalProvider?.LogException(ex, nameof(NativeGeofenceManagerService), "RefreshGeofencesAsync");
                return false;
            }
        }


        private async Task SendNotificationOnDepartureAsync()
        {
            // Nothing is sent when the service returns no departure notification.
            var notification = await _notificationsService.GetNotificationOnDepartureAsync();
            if (notification != null)
            {
                int id = 0;
                // An Id that does not parse as an int leaves id at 0, and allowDuplicates lets the
                // same id be shown again.
                int.TryParse(notification.Id, out id);
                _localNotificationsService.SendNotification(
                    messageTitle: notification.SubjectLine,
                    messageBody: notification.Message,
                    url: notification.AppDeepLinkUrl,
                    id: id,
                    allowDuplicates: true);
            }
        }
        #endregion
    }
}
