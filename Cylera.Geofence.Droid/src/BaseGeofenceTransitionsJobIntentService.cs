using System;
using Android.Content;
using Android.Gms.Location;
using AndroidX.Core.App;

namespace Cylera.Geofence.Droid
{
    /// <summary>
    /// Reads the geofencing event the fences' broadcast hands on and reports each fence entered or
    /// left.
    /// </summary>
    public abstract class BaseGeofenceTransitionsJobIntentService : JobIntentService
    {
        protected abstract void OnGeofenceTransitionEnter(string geofenceId);

        protected abstract void OnGeofenceTransitionExit(string geofenceId);

        protected abstract void LogGeofencingEventError(int errorCode);

        protected abstract void LogException(Exception ex);

        protected override void OnHandleWork(Intent intent)
        {
            try
            {
                var geofencingEvent = GeofencingEvent.FromIntent(intent);
                if (geofencingEvent.HasError)
                {
                    LogGeofencingEventError(geofencingEvent.ErrorCode);
                    return;
                }

                foreach (var geofence in geofencingEvent.TriggeringGeofences)
                {
                    if (geofencingEvent.GeofenceTransition == Android.Gms.Location.Geofence.GeofenceTransitionEnter)
                    {
                        OnGeofenceTransitionEnter(geofence.RequestId);
                    }
                    else if (geofencingEvent.GeofenceTransition == Android.Gms.Location.Geofence.GeofenceTransitionExit)
                    {
                        OnGeofenceTransitionExit(geofence.RequestId);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }
    }
}
