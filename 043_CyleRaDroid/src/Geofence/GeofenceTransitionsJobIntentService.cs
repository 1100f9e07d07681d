/*
 * Takes the geofence transition work queued by the receiver and passes each enter or exit event,
 * by geofence id, to the custom geofence manager service from the locator. The base class decides
 * which override to call, and errors and exceptions are logged under the class name.
 */
using System;
using Android.App;
using Android.Util;
using AndroidX.Core.App;
using CyleRa.Business;
using CyleRa.Business.Geofence;
using CyleRa.Business.Services.Geofence;
using Cylera.Geofence.Common.Service;
using Cylera.Geofence.Droid;
using Java.Lang;
using Class = Java.Lang.Class;
using Context = Android.Content.Context;
using Double = System.Double;
using Exception = System.Exception;
using Intent = Android.Content.Intent;

namespace CyleRa.Droid.Geofence
{
    [Service(Permission = "android.permission.BIND_JOB_SERVICE", Exported = true)]
    public class GeofenceTransitionsJobIntentService : BaseGeofenceTransitionsJobIntentService
    {
        /// <summary>
        /// The service is looked up from the locator on every access, so the null-conditional calls
        /// below skip the event whenever the locator returns null.
        /// </summary>
        public ICustomGeofenceManagerService ManagerService => Locator.Get<ICustomGeofenceManagerService>();

        public static Class JavaClass => Class.FromType(typeof(GeofenceTransitionsJobIntentService));

        public string Tag => nameof(GeofenceTransitionsJobIntentService);


        public static void EnqueueWork(Context context, Intent intent)
        {
            // All work for this service is queued under job id 577, with this class as the target.
            EnqueueWork(context, JavaClass, 577, intent);
        }

        protected override void OnGeofenceTransitionEnter(string geofenceId)
        {
            Log.Debug(Tag, $"Enter - {geofenceId}, locatorAlive:{ManagerService != null}");
            ManagerService?.OnEnterGeofence(geofenceId);
        }

        protected override void OnGeofenceTransitionExit(string geofenceId)
        {
            Log.Debug(Tag, $"Exit - {geofenceId}, locatorAlive:{ManagerService != null}");
            ManagerService?.OnExitGeofence(geofenceId);
        }

        protected override void LogGeofencingEventError(int errorCode)
        {
            Log.Debug(Tag, $"Geofencing event error:{errorCode}");
        }

        protected override void LogException(Exception ex)
        {
            Log.Debug(Tag, ex.Message);
        }
    }
}
