// Stand-in for AndroidX Preference's PreferenceManager (the app's default preferences, as the
// framework's Android.Preferences one) and for receivers registered with export flags (API 33; the
// flag is kept with the receiver on the host, which broadcasts only inside the app).
using Android.Runtime;

namespace AndroidX.Preference
{
    [Register ("androidx/preference/PreferenceManager", DoNotGenerateAcw = true)]
    public partial class PreferenceManager : Java.Lang.Object
    {
        public static Android.Content.ISharedPreferences GetDefaultSharedPreferences (Android.Content.Context context)
        {
            return Android.Preferences.PreferenceManager.GetDefaultSharedPreferences (context);
        }
    }
}

namespace Android.Content
{
    [System.Flags]
    public enum ReceiverFlags
    {
        VisibleToInstantApps = 1,
        Exported = 2,
        NotExported = 4,
    }

    public abstract partial class Context
    {
        public virtual Intent RegisterReceiver (BroadcastReceiver receiver, IntentFilter filter, ReceiverFlags flags)
        {
            return RegisterReceiver (receiver, filter);
        }
    }
}
