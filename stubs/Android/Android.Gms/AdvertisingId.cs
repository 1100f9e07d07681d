// Stand-in for Google Play services' advertising id client (Xamarin.GooglePlayServices.Ads.Identifier)
// and the Android.Gms.Extensions namespace of Xamarin.GooglePlayServices.Tasks. The host has no
// Play services, so there is no advertising id info. Only the members the project's files call.
using Android.Content;

namespace Google.Ads.Identifier
{
    public partial class AdvertisingIdClient : Java.Lang.Object
    {
        /// <summary>Null: no Play services on the host, so no advertising id.</summary>
        public static Info GetAdvertisingIdInfo (Context context)
        {
            return null;
        }

        public partial class Info : Java.Lang.Object
        {
            public virtual string Id { get; }
        }
    }
}

namespace Android.Gms.Extensions
{
    /// <summary>Holds the Task helpers of the Play services tasks library; none is called.</summary>
    public static partial class TasksExtensions
    {
    }
}
