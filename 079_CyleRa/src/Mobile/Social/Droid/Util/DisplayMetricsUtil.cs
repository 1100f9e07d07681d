/*
 * Converts dip to pixels and truncates: 10 dip at density 1.5 gives 15.
 */
using Android.Content.Res;

namespace CyleRa.Mobile.Social.Droid.Util
{
    public static class DisplayMetricsUtil
    {
		public static int DipToPx(this Resources res, int dip)
		{
			return (int)(dip * res.DisplayMetrics.Density);
		}
    }

}
