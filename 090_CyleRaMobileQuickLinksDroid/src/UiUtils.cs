/*
 * Converts density-independent pixels to pixels, rounding to the nearest: 20 dp at density 2.625
 * gives (int)(52.5 + 0.5) = 53.
 */
using Android.Widget;
using Android.Support.V7.Widget;
using Android.Support.V4.Widget;
using Android.Content;
using Android.App;

namespace CyleRa.Mobile.QuickLinks.Droid
{
    public static class UiUtils
    {
        public static int DipToPx(this Activity activity, int dpValue)
        {
            var scale = activity.Resources.DisplayMetrics.Density;

            return (int)((dpValue * scale) + 0.5f);
        }
    }
}
