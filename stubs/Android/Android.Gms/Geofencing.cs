// Stand-in for the Android and Play-services members the course app's on-property fences (043's
// Geofence folder and the geofence library under it) use: started services (a started service is
// created once and gets OnCreate; stopping it runs OnDestroy), AndroidX's JobIntentService (enqueued
// work runs on the main looper in a new instance of the service), and Play services' geofencing
// (the client keeps the fences added with their pending intent until they are removed; the host has
// no geofencing engine, so no transition fires by itself; an intent that carries no geofencing event
// reads as an event with an error). Only the members the project's files call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Java.Lang
{
    public sealed partial class Class
    {
        /// <summary>The .NET type the class stands for.</summary>
        internal Type Type => type;
    }
}

namespace Android.Content
{
    public abstract partial class Context
    {
        static readonly Dictionary<Type, Android.App.Service> startedServices = new Dictionary<Type, Android.App.Service> ();

        /// <summary>Starts the intent's service: created once, with its OnCreate.</summary>
        public virtual ComponentName StartService (Intent service)
        {
            var type = service.Component;
            lock (startedServices) {
                if (!startedServices.ContainsKey (type)) {
                    var instance = (Android.App.Service) Activator.CreateInstance (type);
                    startedServices [type] = instance;
                    instance.OnCreate ();
                }
            }
            return new ComponentName (PackageName, type.FullName);
        }

        /// <summary>Starts the service as a foreground one: here as any started service.</summary>
        public virtual ComponentName StartForegroundService (Intent service) => StartService (service);

        /// <summary>Stops the intent's service if it runs (its OnDestroy); false when it did not.</summary>
        public virtual bool StopService (Intent name)
        {
            Android.App.Service instance;
            lock (startedServices) {
                if (!startedServices.TryGetValue (name.Component, out instance))
                    return false;
                startedServices.Remove (name.Component);
            }
            instance.OnDestroy ();
            return true;
        }
    }
}

namespace AndroidX.Core.App
{
    /// <summary>A service whose enqueued work runs, one intent at a time, on the main looper.</summary>
    [Register ("androidx/core/app/JobIntentService", DoNotGenerateAcw = true)]
    public abstract partial class JobIntentService : Android.App.Service
    {
        protected abstract void OnHandleWork (Intent intent);

        public static void EnqueueWork (Context context, Java.Lang.Class cls, int jobId, Intent work)
        {
            new Handler (Looper.MainLooper).Post (() => {
                var service = (JobIntentService) Activator.CreateInstance (cls.Type);
                service.OnCreate ();
                service.OnHandleWork (work);
                service.OnDestroy ();
            });
        }
    }
}

namespace Android.Gms.Location
{
    public partial class LocationServices
    {
        static readonly GeofencingClient geofencingClient = new GeofencingClient ();

        public static GeofencingClient GetGeofencingClient (Context context) => geofencingClient;
    }

    [Register ("com/google/android/gms/location/Geofence", "", "Android.Gms.Location.IGeofenceInvoker")]
    public partial interface IGeofence : IJavaObject, Java.Interop.IJavaPeerable
    {
        string RequestId { get; }
    }

    [Register ("com/google/android/gms/location/Geofence", DoNotGenerateAcw = true)]
    public static partial class Geofence
    {
        public const int GeofenceTransitionEnter = 1;
        public const int GeofenceTransitionExit = 2;
        public const int GeofenceTransitionDwell = 4;
        public const long NeverExpire = -1;
    }

    /// <summary>A circular fence: its id, centre, radius, lifetime and the transitions it reports.</summary>
    [Register ("com/google/android/gms/location/Geofence$Builder", DoNotGenerateAcw = true)]
    public partial class GeofenceBuilder : Java.Lang.Object
    {
        sealed class CircularGeofence : Java.Lang.Object, IGeofence
        {
            public string RequestId { get; set; }
            public double Latitude { get; set; }
            public double Longitude { get; set; }
            public float Radius { get; set; }
            public long ExpirationDuration { get; set; }
            public int TransitionTypes { get; set; }
        }

        readonly CircularGeofence geofence = new CircularGeofence ();

        public virtual GeofenceBuilder SetRequestId (string requestId) { geofence.RequestId = requestId; return this; }

        public virtual GeofenceBuilder SetCircularRegion (double latitude, double longitude, float radius)
        {
            geofence.Latitude = latitude;
            geofence.Longitude = longitude;
            geofence.Radius = radius;
            return this;
        }

        public virtual GeofenceBuilder SetExpirationDuration (long durationMillis) { geofence.ExpirationDuration = durationMillis; return this; }

        public virtual GeofenceBuilder SetTransitionTypes (int transitionTypes) { geofence.TransitionTypes = transitionTypes; return this; }

        public virtual IGeofence Build () => geofence;
    }

    [Register ("com/google/android/gms/location/GeofencingRequest", DoNotGenerateAcw = true)]
    public partial class GeofencingRequest : Java.Lang.Object
    {
        public const int InitialTriggerEnter = 1;
        public const int InitialTriggerExit = 2;

        public IList<IGeofence> Geofences { get; private set; } = new List<IGeofence> ();

        public int InitialTrigger { get; private set; }

        [Register ("com/google/android/gms/location/GeofencingRequest$Builder", DoNotGenerateAcw = true)]
        public partial class Builder : Java.Lang.Object
        {
            readonly GeofencingRequest request = new GeofencingRequest ();

            public virtual Builder SetInitialTrigger (int initialTrigger) { request.InitialTrigger = initialTrigger; return this; }

            public virtual Builder AddGeofences (IList<IGeofence> geofences)
            {
                foreach (var geofence in geofences)
                    request.Geofences.Add (geofence);
                return this;
            }

            public virtual GeofencingRequest Build () => request;
        }
    }

    /// <summary>The device's fences: those added, each with the pending intent its transitions go to.</summary>
    [Register ("com/google/android/gms/location/GeofencingClient", DoNotGenerateAcw = true)]
    public partial class GeofencingClient : Java.Lang.Object
    {
        readonly List<KeyValuePair<IGeofence, Android.App.PendingIntent>> fences = new List<KeyValuePair<IGeofence, Android.App.PendingIntent>> ();

        /// <summary>The fences registered now.</summary>
        public IList<IGeofence> Geofences {
            get { lock (fences) return fences.Select (f => f.Key).ToList (); }
        }

        public virtual Task AddGeofencesAsync (GeofencingRequest request, Android.App.PendingIntent pendingIntent)
        {
            lock (fences) {
                foreach (var geofence in request.Geofences) {
                    fences.RemoveAll (f => f.Key.RequestId == geofence.RequestId);
                    fences.Add (new KeyValuePair<IGeofence, Android.App.PendingIntent> (geofence, pendingIntent));
                }
            }
            return Task.CompletedTask;
        }

        public virtual Task RemoveGeofencesAsync (Android.App.PendingIntent pendingIntent)
        {
            lock (fences)
                fences.RemoveAll (f => f.Value == pendingIntent);
            return Task.CompletedTask;
        }
    }

    /// <summary>A transition as Play services hands it to the fences' pending intent.</summary>
    [Register ("com/google/android/gms/location/GeofencingEvent", DoNotGenerateAcw = true)]
    public partial class GeofencingEvent : Java.Lang.Object
    {
        const string TransitionExtra = "com.google.android.location.intent.extra.transition";
        const string GeofenceIdsExtra = "com.google.android.location.intent.extra.geofence_list";

        /// <summary>GeofenceStatusCodes.ERROR, for an intent that carries no transition.</summary>
        const int Error = 13;

        public virtual bool HasError { get; private set; }

        public virtual int ErrorCode { get; private set; }

        public virtual int GeofenceTransition { get; private set; }

        public virtual IList<IGeofence> TriggeringGeofences { get; private set; } = new List<IGeofence> ();

        public static GeofencingEvent FromIntent (Intent intent)
        {
            var geofencingEvent = new GeofencingEvent ();
            var transition = intent?.GetIntExtra (TransitionExtra, -1) ?? -1;
            if (transition == -1) {
                geofencingEvent.HasError = true;
                geofencingEvent.ErrorCode = Error;
                return geofencingEvent;
            }
            geofencingEvent.GeofenceTransition = transition;
            foreach (var id in (intent.GetStringExtra (GeofenceIdsExtra) ?? "").Split (',', StringSplitOptions.RemoveEmptyEntries))
                geofencingEvent.TriggeringGeofences.Add (new GeofenceBuilder ().SetRequestId (id).Build ());
            return geofencingEvent;
        }
    }
}
