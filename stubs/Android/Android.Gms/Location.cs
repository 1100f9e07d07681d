// Stand-in for Google Play services' location (Android.Gms.Location, Android.Gms.Common) and
// Android.Locations.Location. The device's position is one a run sets with
// FusedLocationProviderClient.SetLocation; requested updates reach their callback on the looper
// they name. Play services count as installed. Only the members that the project's files call.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.Locations
{
    public partial class Location
    {
        public virtual double Altitude { get; set; }
        public virtual float Accuracy { get; set; }
        public virtual float Bearing { get; set; }
        public virtual float Speed { get; set; }
        public virtual long Time { get; set; }
        public virtual float VerticalAccuracyMeters { get; set; }
        public virtual bool HasAltitude { get { return Altitude != 0; } }
        public virtual bool HasAccuracy { get { return Accuracy != 0; } }
        public virtual bool HasBearing { get { return Bearing != 0; } }
        public virtual bool HasSpeed { get { return Speed != 0; } }
    }
}

namespace Android.Gms.Common
{
    [Register ("com/google/android/gms/common/ConnectionResult", DoNotGenerateAcw = true)]
    public sealed partial class ConnectionResult : Java.Lang.Object
    {
        public const int Success = 0;
        public const int ServiceMissing = 1;
    }

    [Register ("com/google/android/gms/common/GoogleApiAvailability", DoNotGenerateAcw = true)]
    public partial class GoogleApiAvailability : Java.Lang.Object
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability ();

        public virtual int IsGooglePlayServicesAvailable (Context context) { return ConnectionResult.Success; }

        public virtual bool IsUserResolvableError (int errorCode) { return false; }

        public virtual string GetErrorString (int errorCode) { return errorCode == 0 ? "SUCCESS" : "SERVICE_MISSING"; }
    }
}

namespace Android.Gms.Location
{
    [Register ("com/google/android/gms/location/LocationServices", DoNotGenerateAcw = true)]
    public partial class LocationServices : Java.Lang.Object
    {
        public static FusedLocationProviderClient GetFusedLocationProviderClient (Context context)
        {
            return FusedLocationProviderClient.Device;
        }
    }

    [Register ("com/google/android/gms/location/LocationRequest", DoNotGenerateAcw = true)]
    public partial class LocationRequest : Java.Lang.Object
    {
        public const int PriorityHighAccuracy = 100;
        public const int PriorityBalancedPowerAccuracy = 102;
        public const int PriorityLowPower = 104;

        public int Priority { get; private set; }
        public long Interval { get; private set; }
        public long FastestInterval { get; private set; }
        public float SmallestDisplacement { get; private set; }

        public virtual LocationRequest SetPriority (int priority) { Priority = priority; return this; }
        public virtual LocationRequest SetInterval (long millis) { Interval = millis; return this; }
        public virtual LocationRequest SetFastestInterval (long millis) { FastestInterval = millis; return this; }
        public virtual LocationRequest SetSmallestDisplacement (float meters) { SmallestDisplacement = meters; return this; }
    }

    [Register ("com/google/android/gms/location/LocationResult", DoNotGenerateAcw = true)]
    public partial class LocationResult : Java.Lang.Object
    {
        public LocationResult (IList<Android.Locations.Location> locations)
        {
            Locations = locations;
        }

        public IList<Android.Locations.Location> Locations { get; private set; }

        public Android.Locations.Location LastLocation { get { return Locations.Count == 0 ? null : Locations [Locations.Count - 1]; } }
    }

    public partial class LocationCallbackResultEventArgs : EventArgs
    {
        public LocationCallbackResultEventArgs (LocationResult result)
        {
            Result = result;
        }

        public LocationResult Result { get; private set; }
    }

    [Register ("com/google/android/gms/location/LocationCallback", DoNotGenerateAcw = true)]
    public partial class LocationCallback : Java.Lang.Object
    {
        public event EventHandler<LocationCallbackResultEventArgs> LocationResult;

        public virtual void OnLocationResult (LocationResult result)
        {
            LocationResult?.Invoke (this, new LocationCallbackResultEventArgs (result));
        }
    }

    /// <summary>The device's fused location: the position a run has set, handed to each callback that asked.</summary>
    [Register ("com/google/android/gms/location/FusedLocationProviderClient", DoNotGenerateAcw = true)]
    public partial class FusedLocationProviderClient : Java.Lang.Object
    {
        internal static readonly FusedLocationProviderClient Device = new FusedLocationProviderClient ();

        readonly List<KeyValuePair<LocationCallback, Looper>> callbacks = new List<KeyValuePair<LocationCallback, Looper>> ();
        Android.Locations.Location last;

        /// <summary>Moves the device: the position becomes the last known and goes to the callbacks.</summary>
        public static void SetLocation (Android.Locations.Location location)
        {
            KeyValuePair<LocationCallback, Looper>[] targets;
            lock (Device.callbacks) {
                Device.last = location;
                targets = Device.callbacks.ToArray ();
            }
            var result = new LocationResult (new [] { location });
            foreach (var target in targets)
                new Handler (target.Value ?? Looper.MainLooper).Post (() => target.Key.OnLocationResult (result));
        }

        public virtual Task RequestLocationUpdatesAsync (LocationRequest request, LocationCallback callback, Looper looper)
        {
            RequestLocationUpdates (request, callback, looper);
            return Task.CompletedTask;
        }

        public virtual void RequestLocationUpdates (LocationRequest request, LocationCallback callback, Looper looper)
        {
            lock (callbacks)
                callbacks.Add (new KeyValuePair<LocationCallback, Looper> (callback, looper));
        }

        public virtual void RemoveLocationUpdates (LocationCallback callback)
        {
            lock (callbacks)
                callbacks.RemoveAll (c => c.Key == callback);
        }

        public virtual Task<Android.Locations.Location> GetLastLocationAsync ()
        {
            lock (callbacks)
                return Task.FromResult (Device.last);
        }
    }
}

namespace Android.Util
{
    /// <summary>Android's log: lines go to the console's error stream.</summary>
    [Register ("android/util/Log", DoNotGenerateAcw = true)]
    public sealed partial class Log : Java.Lang.Object
    {
        public static int Info (string tag, string msg) { return Write ("I", tag, msg); }
        public static int Debug (string tag, string msg) { return Write ("D", tag, msg); }
        public static int Warn (string tag, string msg) { return Write ("W", tag, msg); }
        public static int Error (string tag, string msg) { return Write ("E", tag, msg); }
        public static int Error (string tag, string format, params object[] args) { return Write ("E", tag, string.Format (format, args)); }

        static int Write (string level, string tag, string msg)
        {
            Console.Error.WriteLine (level + "/" + tag + ": " + msg);
            return msg == null ? 0 : msg.Length;
        }
    }
}
