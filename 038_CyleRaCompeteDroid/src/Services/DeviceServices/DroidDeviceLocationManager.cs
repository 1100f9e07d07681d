/*
 * Supplies device location from Google Play's fused location provider to the shared device-service
 * framework. The constructor creates the provider client, a permission helper and a single
 * LocationCallback, then wires the permission result and the callback's results to handlers;
 * Dispose undoes that wiring and stops updates. Starting updates builds a LocationRequest from
 * DesiredAccuracy and MinimumDisplacement on the UI thread and registers the callback on the main
 * looper. Each result batch is reduced to its newest fix, converted to LocationData, and passed to
 * both the Listener and the LocationUpdated event. RequestLocation instead returns the provider's
 * last known fix. Fine-location permission is checked directly and requested through
 * GetPermissionsManager.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Gms.Common;
using Android.Gms.Location;
using Android.OS;
using Android.Util;
using CyleRa.Compete.Device.Data.Models;
using CyleRa.Compete.Device.Services.DataTypes;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.Device.Services.Managers;
using CyleRa.Compete.Library;
using CyleRa.Compete.Util;
using CyleRa.Social.ViewModels.Utils;
using Plugin.CurrentActivity;
using Location = Android.Locations.Location;

namespace CyleRa.Compete.Droid.Services.DeviceServices
{
    public class DroidDeviceLocationManager : BaseDeviceServiceManager, IDeviceLocationManager, IDisposable
    {
        #region Constants

        /// <summary>
        /// This one permission is both the one checked by AuthorizationStatus and the one
        /// requested.
        /// </summary>
        private const string LocationPermission = Android.Manifest.Permission.AccessFineLocation;
        private const double RequestLocationTimeoutSeconds = 24.00;

        #endregion

        #region Protected Instance Variables

        protected AuthorizationStatus authorizationStatus;
        
        #endregion

        #region Public Properties

        protected FusedLocationProviderClient FusedLocationProviderClient { get; }
        protected GetPermissionsManager PermissionsManager { get; }
        protected LocationRequest LocationRequest { get; set; }
        /// <summary>
        /// One callback instance serves every start/stop cycle. Removing updates must pass this
        /// same object for the provider to match the registration.
        /// </summary>
        protected LocationCallback LocationCallback { get; set; }

        #endregion

        #region Constructors

        public DroidDeviceLocationManager()
        {
            // Built from the application context, so the client is not tied to whichever activity
            // is current.
            FusedLocationProviderClient = LocationServices.GetFusedLocationProviderClient(CrossCurrentActivity.Current.AppContext);
            PermissionsManager = new GetPermissionsManager();
            LocationCallback = new LocationCallback();
            // Must come after PermissionsManager and LocationCallback are assigned, because it
            // attaches handlers to both.
            this.RegisterEvents();
        }

        #endregion

        #region Destructors

        /// <summary>
        /// Handlers are detached first, so no further result reaches listeners while updates are
        /// being removed.
        /// </summary>
        public void Dispose()
        {
            this.UnregisterEvents();
            this.StopUpdatingLocation();
        }

        #endregion

        #region Protected Functions

        /// <summary>
        /// Returns true only for ConnectionResult.Success. Any other result returns false, and only
        /// user-resolvable ones are logged with their error text.
        /// </summary>
        protected bool IsGooglePlayServicesInstalled()
        {
            var queryResult = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(CrossCurrentActivity.Current.AppContext);
            if (queryResult == ConnectionResult.Success)
            {
                Log.Info("Compete", "Google Play Services is installed on this device.");   
                return true;
            }

            if (GoogleApiAvailability.Instance.IsUserResolvableError(queryResult))
            {
                // Check if there is a way the user can resolve the issue
                var errorString = GoogleApiAvailability.Instance.GetErrorString(queryResult);
                Log.Error("Compete", "There is a problem with Google Play Services on this device: {0} - {1}", queryResult, errorString);
            }

            return false;
        }
        #endregion
        
        #region BaseDeviceServiceManager

        /// <summary>
        /// Queried afresh on every read, so it reflects Play Services being installed or updated
        /// later.
        /// </summary>
        public override bool IsAvailable => this.IsGooglePlayServicesInstalled();

        public override AuthorizationType PreferredAuthorization => AuthorizationType.WhenInUse;

        public override AuthorizationStatus AuthorizationStatus
        {
            get
            {
                // Checked against the app context on every read, so it reflects changes the user
                // makes in system settings.
                var result = AndroidX.Core.Content.ContextCompat.CheckSelfPermission(CrossCurrentActivity.Current.AppContext, LocationPermission);
                if (result != Android.Content.PM.Permission.Granted)
                {
                    // The rationale flag is true only after the user has declined once. So "not
                    // granted" plus "rationale" maps to Denied, and "not granted" with no
                    // rationale maps to Undetermined. A never-asked permission and a "don't ask
                    // again" refusal both land on Undetermined.
                    var denied = AndroidX.Core.App.ActivityCompat.ShouldShowRequestPermissionRationale(CrossCurrentActivity.Current.Activity, LocationPermission);
                    if (denied)
                    {
                        return AuthorizationStatus.Denied;
                    }
                    
                    return AuthorizationStatus.Undetermined;
                }

                return AuthorizationStatus.Authorized;
            }
        }

        /// <summary>
        /// The requested AuthorizationType is ignored, and the same fine-location permission is
        /// asked for either way. The answer arrives later through OnPermissionsGranted.
        /// </summary>
        protected override void RequestServiceAuthorization(AuthorizationType authorizationType)
        {
            var permissions = new[] {LocationPermission};
            this.PermissionsManager.RequestPermissions(CrossCurrentActivity.Current.Activity, permissions);
        }

        #endregion

        #region IDeviceLocationManager

        public DeviceLocationAccuracy DesiredAccuracy { get; set; }
        /// <summary>
        /// Metres, cast to float for SetSmallestDisplacement. The default of 0 applies no distance
        /// filter, so every fix is delivered.
        /// </summary>
        public double MinimumDisplacement { get; set; }
        public IDeviceLocationListener Listener { get; set; }

        public event EventHandler<LocationData> LocationUpdated;
        public event EventHandler<Exception> LocationUpdateFailed;

        /// <summary>
        /// Start and stop set and clear this before their UI-thread work has run. It therefore
        /// tracks the requested state, not whether the provider has registered yet.
        /// </summary>
        public bool IsUpdatingLocation { get; protected set; }

        public void StartUpdatingLocation()
        {
            this.PerformOperation(() =>
            {
                // A second start while running changes nothing. New accuracy or displacement
                // settings take effect only after a stop and a fresh start.
                if (!IsUpdatingLocation)
                {
                    // Request creation and registration are posted to the UI thread. The flag
                    // below is set without waiting for them.
                    ThreadingUtil.RunOnUiThread(() =>
                    {
                        this.LocationRequest = new LocationRequest();
                        this.LocationRequest.SetSmallestDisplacement((float) this.MinimumDisplacement);
                        // Intervals are in milliseconds, and the fastest interval caps how often
                        // fixes arrive. Example: NearestTenMeters uses balanced power with a fix
                        // about every 4000 ms, but accepts one as often as every 1000 ms.
                        // HundredMeters and both kilometre settings use low power at 8000 ms.
                        // Unlisted values fall into the default branch.
                        switch (DesiredAccuracy)
                        {
                            case DeviceLocationAccuracy.BestForNavigation:
                                this.LocationRequest.SetPriority(LocationRequest.PriorityHighAccuracy);
                                this.LocationRequest.SetFastestInterval(1000);
                                this.LocationRequest.SetInterval(1000);
                                break;
                            case DeviceLocationAccuracy.Best:
                                this.LocationRequest.SetPriority(LocationRequest.PriorityHighAccuracy);
                                this.LocationRequest.SetFastestInterval(1000);
                                this.LocationRequest.SetInterval(1000);
                                break;
                            default:
                            case DeviceLocationAccuracy.NearestTenMeters:
                                this.LocationRequest.SetPriority(LocationRequest.PriorityBalancedPowerAccuracy);
                                this.LocationRequest.SetFastestInterval(1000);
                                this.LocationRequest.SetInterval(4000);
                                break;
                            case DeviceLocationAccuracy.HundredMeters:
                                this.LocationRequest.SetPriority(LocationRequest.PriorityLowPower);
                                this.LocationRequest.SetFastestInterval(1000);
                                this.LocationRequest.SetInterval(8000);
                                break;
                            case DeviceLocationAccuracy.Kilometer:
                            case DeviceLocationAccuracy.ThreeKilometers:
                                this.LocationRequest.SetPriority(LocationRequest.PriorityLowPower);
                                this.LocationRequest.SetFastestInterval(1000);
                                this.LocationRequest.SetInterval(8000);
                                break;
                        }
                        // Passing the main looper makes result callbacks run on the UI thread.
                        this.FusedLocationProviderClient.RequestLocationUpdates(this.LocationRequest, this.LocationCallback, Looper.MainLooper);
                    });
                    this.IsUpdatingLocation = true;
                }
            });
        }

        public void StopUpdatingLocation()
        {
            // Has no effect when updates are not running, so calling it from Dispose or more than
            // once does nothing.
            if (this.IsUpdatingLocation)
            {
                ThreadingUtil.RunOnUiThread(() =>
                {
                    this.FusedLocationProviderClient.RemoveLocationUpdates(this.LocationCallback);
                    // The request is disposed and cleared, so the next start builds a fresh one
                    // from the current settings.
                    this.LocationRequest?.Dispose();
                    this.LocationRequest = null;
                });
                this.IsUpdatingLocation = false;
            }
        }
        
        /// <summary>
        /// Reads the provider's cached last fix rather than asking for a new one. The result is
        /// null when no fix is cached, because ToLocationData maps null to null. If the provider
        /// task faults, reading t.Result rethrows inside the continuation, which then faults as
        /// well.
        /// </summary>
        public Task<LocationData> RequestLocation()
        {
            return this.PerformOperation(() =>
            {
                return this.FusedLocationProviderClient.GetLastLocationAsync().ContinueWith<LocationData>((t) =>
                {
                    return ToLocationData(t.Result);
                });
            });
        }

        public void CancelLocationRequest()
        {
        }

        #endregion

        #region Protected Functions

        /// <summary>
        /// Wired as the PermissionsManager callback in RegisterEvents; its argument comes from the
        /// broadcast GetPermissionsManager receives.
        /// </summary>
        protected void OnPermissionsGranted(bool granted)
        {
            // A refusal always reports Denied here, even though the AuthorizationStatus getter may
            // later report Undetermined.
            this.CompleteAuthorizationRequest(granted ? AuthorizationStatus.Authorized : AuthorizationStatus.Denied);
        }

        #endregion

        #region Register/Unregister events
        protected void RegisterEvents()
        {
            this.PermissionsManager.PermissionsGranted = OnPermissionsGranted;
            this.LocationCallback.LocationResult += OnLocationCallbackLocationResult;
        }

        protected void UnregisterEvents()
        {
            this.PermissionsManager.PermissionsGranted = null;
            this.LocationCallback.LocationResult -= OnLocationCallbackLocationResult;
        }
        #endregion

        #region Event Handlers

        protected void OnLocationCallbackLocationResult(object sender, LocationCallbackResultEventArgs e)
        {
            // Only the newest location of each batch is used. A null result or null list produces
            // null, and nothing is sent.
            var locationData = this.ToLocationData(e.Result?.Locations?.Last());
            // The flag check drops results that arrive after StopUpdatingLocation cleared it but
            // before removal has run on the UI thread.
            if (locationData != null && IsUpdatingLocation)
            {
                // The listener is notified before the event's subscribers, and both receive the
                // same object.
                this.Listener?.LocationUpdated(this, locationData);
                this.LocationUpdated?.Invoke(this, locationData);
            }
        }

        #endregion

        #region Utility Functions

        /// <summary>
        /// Speed, altitude and accuracies are copied without checking whether Android marks them as
        /// present.
        /// </summary>
        protected LocationData ToLocationData(Location location)
        {
            if (location == null)
            {
                return null;
            }

            return new LocationData()
            {
                Coordinate = new Coordinate()
                {
                    Latitude = location.Latitude,
                    Longitude = location.Longitude
                },
                Speed = location.Speed,
                Altitude = location.Altitude,
                HorizontalAccuracy = location.Accuracy,
                VerticalAccuracy = location.VerticalAccuracyMeters
            };
        }
        #endregion
    }
}
