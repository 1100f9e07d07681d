using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Gms.Location;
using Android.OS;
using Cylera.Geofence.Common.Model;
using Cylera.Geofence.Common.Provider;
using Cylera.Geofence.Common.Providers;
using Cylera.Geofence.Common.Service;

namespace Cylera.Geofence.Droid
{
    /// <summary>
    /// The fence manager on Android: fences go to Play services' geofencing client with the app's
    /// broadcast receiver as their pending intent, and the position inside a fence is tracked by
    /// the app's foreground service.
    /// </summary>
    public abstract class BaseDroidGeofenceManagerService : BaseGeofenceManagerService
    {
        public const string ActionStartTracking = "ActionStartTracking";

        protected PendingIntent pendingIntent;

        protected BaseDroidGeofenceManagerService(IGeofenceApiServiceProvider apiServiceProvider, IGeofenceGeneralProvider generalProvider)
            : base(apiServiceProvider, generalProvider)
        {
        }

        protected virtual Context Context => Application.Context;

        protected virtual GeofencingClient GeofencingClient => LocationServices.GetGeofencingClient(Context);

        protected abstract Type GeofenceBroadcastReceiverType { get; }

        protected abstract Type LocationTrackerServiceType { get; }

        protected abstract PendingIntent GetGeofencePendingIntent();

        /// <summary>
        /// The extras the tracking service starts with for the fence.
        /// </summary>
        protected abstract Bundle GetServiceTrackerBundle(GeofenceDetails geofence);

        protected override void RegisterGeofences(IList<GeofenceDetails> geofences)
        {
            var request = new GeofencingRequest.Builder()
                .SetInitialTrigger(GeofencingRequest.InitialTriggerEnter)
                .AddGeofences(geofences.Select(ToGeofence).ToList())
                .Build();
            GeofencingClient.AddGeofencesAsync(request, GetGeofencePendingIntent());
        }

        protected override void UnregisterGeofences()
        {
            GeofencingClient.RemoveGeofencesAsync(GetGeofencePendingIntent());
        }

        protected override void StarTrackingLocation(GeofenceDetails geofence)
        {
            RunForegroundService(geofence, ActionStartTracking);
        }

        protected override void StopTrackingLocation(GeofenceDetails geofence)
        {
            ForceStopTrackingLocation();
        }

        protected virtual void ForceStopTrackingLocation()
        {
            Context.StopService(new Intent(Context, LocationTrackerServiceType));
        }

        /// <summary>
        /// Hands the action and the fence's extras to the tracking service, started in the
        /// foreground.
        /// </summary>
        protected virtual void RunForegroundService(GeofenceDetails geofence, string action)
        {
            var intent = new Intent(Context, LocationTrackerServiceType);
            intent.SetAction(action);
            intent.PutExtras(GetServiceTrackerBundle(geofence));
            Context.StartForegroundService(intent);
        }

        protected virtual IGeofence ToGeofence(GeofenceDetails geofence)
        {
            return new GeofenceBuilder()
                .SetRequestId(geofence.Id)
                .SetCircularRegion(geofence.Location.Latitude, geofence.Location.Longitude, (float)geofence.RadiusInMeters)
                .SetExpirationDuration(Android.Gms.Location.Geofence.NeverExpire)
                .SetTransitionTypes(Android.Gms.Location.Geofence.GeofenceTransitionEnter | Android.Gms.Location.Geofence.GeofenceTransitionExit)
                .Build();
        }
    }
}
