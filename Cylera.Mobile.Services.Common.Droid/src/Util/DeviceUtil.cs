using Android.App;

namespace Cylera.Mobile.Services.Common.Droid.Util
{
    public static class DeviceUtil
    {
        /// <summary>
        /// Android's large-screen (tablet) class: the screen's smaller side is at least 600 dp.
        /// </summary>
        public static bool IsLargeScreen(Activity activity)
        {
            var metrics = activity?.Resources?.DisplayMetrics;
            if (metrics == null)
            {
                return false;
            }
            int smallestPx = System.Math.Min(metrics.WidthPixels, metrics.HeightPixels);
            return smallestPx / metrics.Density >= 600;
        }
    }
}
