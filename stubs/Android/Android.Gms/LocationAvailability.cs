// Stands in for Google Play services' location availability (Android.Gms.Location): the callback
// that hears when fixes stop or resume, and a fused provider made straight from a context (it
// serves the same device position). Only
// the members that the course-play location manager calls.
using Android.Content;
using Android.Runtime;

namespace Android.Gms.Location
{
    [Register ("com/google/android/gms/location/LocationAvailability", DoNotGenerateAcw = true)]
    public sealed partial class LocationAvailability : Java.Lang.Object
    {
        public LocationAvailability (bool isLocationAvailable)
        {
            IsLocationAvailable = isLocationAvailable;
        }

        public bool IsLocationAvailable { get; private set; }
    }

    public partial class LocationCallback
    {
        public virtual void OnLocationAvailability (LocationAvailability locationAvailability)
        {
        }
    }

    public partial class FusedLocationProviderClient
    {
        internal FusedLocationProviderClient ()
        {
        }

        /// <summary>A client of the same device: its callbacks hear the positions a run sets.</summary>
        public FusedLocationProviderClient (Context context)
        {
            callbacks = Device.callbacks;
        }
    }
}
