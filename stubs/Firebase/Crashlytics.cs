// Stand-in for Firebase Crashlytics (Xamarin.Firebase.Crashlytics): a plain crash reporter that
// keeps the non-fatal exceptions it is given for the run; nothing is sent.
using System.Collections.Generic;

namespace Firebase.Crashlytics
{
    public class FirebaseCrashlytics : Java.Lang.Object
    {
        public static FirebaseCrashlytics Instance { get; } = new FirebaseCrashlytics ();

        public List<Java.Lang.Throwable> RecordedExceptions { get; } = new List<Java.Lang.Throwable> ();

        public void RecordException (Java.Lang.Throwable throwable)
        {
            lock (RecordedExceptions)
                RecordedExceptions.Add (throwable);
        }
    }
}
