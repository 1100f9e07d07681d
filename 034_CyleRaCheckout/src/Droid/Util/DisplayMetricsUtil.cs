/*
 * Converts dp to pixels by multiplying by the screen density and truncating; for example, 30 dp at
 * density 2.75 gives 82.
 */
using Android.Content.Res;

namespace CyleRa.Checkout.Droid.Util
{
    public static class DisplayMetricsUtil
    {
        public static int DipToPx(this Resources res, int dip)
        {
            return (int)(dip * res.DisplayMetrics.Density);
        }
    }
}
