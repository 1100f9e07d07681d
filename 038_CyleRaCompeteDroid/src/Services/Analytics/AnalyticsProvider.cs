/*
 * Fetches the Firebase Analytics instance for the current activity on every call, so an activity
 * must be current when it is used.
 */
using Firebase.Analytics;
using Plugin.CurrentActivity;

namespace CyleRa.Compete.Droid.Services.Analytics
{
    public static class AnalyticsProvider
    {
        public static FirebaseAnalytics GetAnalytics()
        {
            return FirebaseAnalytics.GetInstance(CrossCurrentActivity.Current.Activity);
        }
    }
}
