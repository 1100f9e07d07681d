/*
 * Sends the shared analytics service's events and screen views to Firebase Analytics, turning each
 * event parameter into a Bundle entry chosen by its runtime type.
 */
using Firebase.Analytics;
using CyleRa.Compete.Services.Analytics.Services;
using CyleRa.Compete.Services.Analytics.Models;
using Android.OS;
using Plugin.CurrentActivity;

namespace CyleRa.Compete.Droid.Services.Analytics
{
    public class AnalyticsService : BaseAnalyticsService
    {
        protected override void LogEvent(string name, params Parameter[] parameters)
        {
            Bundle bundle = new Bundle();
            if (parameters != null)
            {
                foreach (Parameter parameter in parameters)
                {
                    // Only a boxed long or double is stored as a number. Every other value goes
                    // through "as string", which gives null for non-strings; for example, a boxed
                    // int 5 is stored as a null string.
                    if (parameter.Value is long)
                    {
                        bundle.PutLong(parameter.Name, (long)parameter.Value);
                    }
                    else if (parameter.Value is double)
                    {
                        bundle.PutDouble(parameter.Name, (double)parameter.Value);
                    }
                    else
                    {
                        bundle.PutString(parameter.Name, parameter.Value as string);
                    }
                }
            }
            // A null parameters array still logs the event, with an empty bundle.
            AnalyticsProvider.GetAnalytics().LogEvent(name, bundle);
        }

        protected override void SetScreen(string screenName, string screenClass)
        {
            // The screen is attributed to whichever activity is current at the time of the call.
            AnalyticsProvider.GetAnalytics().SetCurrentScreen(CrossCurrentActivity.Current.Activity, screenName, screenClass);
        }
    }
}
