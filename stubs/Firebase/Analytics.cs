// Stand-in for Firebase Analytics (Xamarin.Firebase.Analytics): a plain analytics service that
// keeps the events and screens it is given for the run; nothing is sent.
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;

namespace Firebase.Analytics
{
    public class FirebaseAnalytics : Java.Lang.Object
    {
        static readonly FirebaseAnalytics instance = new FirebaseAnalytics ();

        /// <summary>The events logged this run: name and parameters.</summary>
        public List<KeyValuePair<string, Bundle>> Events { get; } = new List<KeyValuePair<string, Bundle>> ();

        /// <summary>The screen last reported, and its class.</summary>
        public string CurrentScreen { get; private set; }
        public string CurrentScreenClass { get; private set; }

        public static FirebaseAnalytics GetInstance (Context context) => instance;

        public void LogEvent (string name, Bundle parameters)
        {
            lock (Events)
                Events.Add (new KeyValuePair<string, Bundle> (name, parameters));
        }

        public void SetCurrentScreen (Activity activity, string screenName, string screenClassOverride)
        {
            CurrentScreen = screenName;
            CurrentScreenClass = screenClassOverride;
        }
    }
}
