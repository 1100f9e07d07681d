using Android.Content;
using CyleRa.Compete.Navigation.Models;

namespace CyleRa.Compete.Droid.Util
{
    public static class FeatureExtensions
    {
        /// <summary>
        /// Opens the main screen on the feature.
        /// </summary>
        public static void ShowFeature(FeatureItem featureItem, Context context)
        {
            MainActivity.ShowMainActivity(context, featureItem);
        }
    }
}
